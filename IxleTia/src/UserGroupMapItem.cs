/*
 * Links a user id to a group id as one membership row, with constructors that forward to
 * BaseDataEntity for the empty, error and data-reader cases.
 */
using System.Data;
using syneTia;
using IxleTia;

namespace IxleTia
{
    public class UserGroupMapItem : BaseDataEntity
    {
        public UserGroupMapItem()
        {

        }

        public UserGroupMapItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public UserGroupMapItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        public UserGroupMapItem(IDataReader dataReader) : base(dataReader)
        {

        }

        public int UserId { get; set; }

        public int GroupId { get; set; }
    }
}
