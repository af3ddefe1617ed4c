/*
 * Entity wrapping a list of UserGroupItem so the error flags accompany the collection; the list
 * starts null.
 */
using System.Collections.Generic;

using syneTia;

namespace IxleTia
{
    public class UserGroupList :BaseDataEntity
    {
        public UserGroupList()
        {

        }

        public UserGroupList(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public UserGroupList(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        public List<UserGroupItem> List { get; set; }
    }
}
