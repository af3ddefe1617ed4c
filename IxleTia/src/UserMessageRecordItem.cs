/*
 * Pairs an integer UserId with a MessageId. UserMessageRecordList wraps a list of these in a
 * BaseDataEntity, unlike the plain List subclasses used for statistics.
 */
using System.Collections.Generic;
using System.Data;
using syneTia;

namespace IxleTia
{
    public class UserMessageRecordItem : BaseDataEntity
    {
        public UserMessageRecordItem() { }
        public UserMessageRecordItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage) { }
        public UserMessageRecordItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

        public UserMessageRecordItem(IDataReader dataReader) : base(dataReader) { }

        /// <summary>
        /// UserId is an int here, while the login, unbind and statistics types key users by a
        /// string UserGuid.
        /// </summary>
        public int UserId { get; set; }

        public int MessageId { get; set; }
    }

    /// <summary>
    /// Has no IDataReader constructor, so it is built empty or from exception arguments, and List
    /// stays null until assigned.
    /// </summary>
    public class UserMessageRecordList : BaseDataEntity
    {
        public UserMessageRecordList() { }
        public UserMessageRecordList(bool exception, string exceptionMessage) : base(exception, exceptionMessage) { }
        public UserMessageRecordList(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

        public List<UserMessageRecordItem> List { get; set; }
    }
}
