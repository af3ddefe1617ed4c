/*
 * A plain List of login statistics items, without BaseDataEntity's exception fields.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class UserLoginStatisticsList : List<UserLoginStatisticsItem>
    {
        public UserLoginStatisticsList() { }
    }
}
