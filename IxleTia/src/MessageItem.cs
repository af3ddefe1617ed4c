/*
 * Entity for one message sent to a user group, with title, content, link, target group id and
 * name, and send and expiry time stamps held as strings. It has no JSON factory, so instances come
 * only from its constructors.
 */
using System.Data;
using syneTia;

namespace IxleTia
{
    public class MessageItem : BaseDataEntity
    {
        public MessageItem()
        {

        }

        public MessageItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public MessageItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        public MessageItem(IDataReader dataReader) : base(dataReader)
        {

        }

        public string Title { get; set; }

        public string Content { get; set; }

        public string Url { get; set; }

        public int UserGroupId { get; set; }

        public string UserGroupName { get; set; }

        public string SendTimeStamp { get; set; }

        public string InvalidTimeStamp { get; set; }
    }
}
