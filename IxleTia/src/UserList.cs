/*
 * A plain List of UserItem, used by the retention statistics item for its three user lists.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class UserList : List<UserItem>
    {
        public UserList() { }
    }
}
