/*
 * Wraps a list of MessageItem in an entity so the error flags can travel with the collection.
 */
using System.Collections.Generic;

using syneTia;

namespace IxleTia
{
    public class MessageList : BaseDataEntity
    {
        public MessageList()
        {

        }

        public MessageList(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public MessageList(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        /// <summary>
        /// Not initialised, so it stays null until assigned.
        /// </summary>
        public List<MessageItem> List { get; set; }
    }
}
