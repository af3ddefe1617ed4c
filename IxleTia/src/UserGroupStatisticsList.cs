/*
 * Typed list of UserGroupStatisticsItem entries that adds nothing to List.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class UserGroupStatisticsList : List<UserGroupStatisticsItem>
    {
        public UserGroupStatisticsList()
        {
            
        }
    }
}
