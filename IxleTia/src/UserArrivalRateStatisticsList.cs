/*
 * Typed list of UserArrivalRateStatisticsItem entries with no members of its own.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class UserArrivalRateStatisticsList :List<UserArrivalRateStatisticsItem>
    {
        public UserArrivalRateStatisticsList()
        {
            
        }
    }
}
