/*
 * Entity for a user group with a name and a remark, built from a data reader or from error details
 * through the inherited constructors.
 */
using System.Data;
using syneTia;

namespace IxleTia
{
    public class UserGroupItem :BaseDataEntity
    {
        public UserGroupItem()
        {

        }

        public UserGroupItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public UserGroupItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        public UserGroupItem(IDataReader dataReader) : base(dataReader)
        {
            
        }

        public string Name { get; set; }

        public string Remark { get; set; }

    }
}
