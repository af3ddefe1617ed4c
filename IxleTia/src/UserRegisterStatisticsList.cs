/*
 * A plain List of registration statistics items, with no exception fields of its own.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class UserRegisterStatisticsList : List<UserRegisterStatisticsItem>
    {
        public UserRegisterStatisticsList() { }
    }
}
