/*
 * Collects startup notices under a BaseDataEntity, so a result can hold either notices or error
 * state.
 */
using syneTia;
using System.Collections.Generic;
using System.Data;

namespace IxleTia
{
    public class ClientStartupNoticeList : BaseDataEntity
    {
        /// <summary>
        /// Initialised inline, so every constructor, including the error ones, yields an empty list
        /// rather than null.
        /// </summary>
        public List<ClientStartupNoticeItem> List = new List<ClientStartupNoticeItem>();

        public ClientStartupNoticeList()
        { }

        public ClientStartupNoticeList(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        { }

        public ClientStartupNoticeList(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        { }

        public ClientStartupNoticeList(IDataReader dataReader) : base(dataReader)
        { }
    }
}
