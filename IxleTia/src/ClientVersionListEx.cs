/*
 * Wraps a list of ClientVersionItem entries in a BaseDataEntity, so a version listing can also
 * report error state through the base constructors.
 */
using syneTia;
using System.Collections.Generic;
using System.Data;

namespace IxleTia
{
    /// <summary>
    /// 客户端版本列表
    /// </summary>
    public class ClientVersionListEx : BaseDataEntity
    {
        public ClientVersionListEx()
        { }

        public ClientVersionListEx(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        { }

        public ClientVersionListEx(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        { }

        public ClientVersionListEx(IDataReader dataReader) : base(dataReader)
        { }

        /// <summary>
        /// Has no initializer, so it stays null until a caller assigns it.
        /// </summary>
        public List<ClientVersionItem> List { get; set; }
    }
}
