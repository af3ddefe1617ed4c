/*
 * Typed list of UserCountStatisticsItem entries that adds nothing to List.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class UserCountStatisticsList : List<UserCountStatisticsItem>
    {
        public UserCountStatisticsList()
        {
            
        }
    }
}
