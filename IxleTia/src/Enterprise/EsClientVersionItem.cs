/*
 * Describes one client release: platform id, version, version tag, URL and two string lists, News
 * and Bugs. Constructors taking a bool or string exception argument, or an IDataReader, pass it to
 * BaseDataEntity with no further work.
 */
using System.Collections.Generic;
using System.Data;
using syneTia;

namespace IxleTia.Enterprise
{
    public class EsClientVersionItem : BaseDataEntity
    {
        public EsClientVersionItem() { }
        public EsClientVersionItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage) { }
        public EsClientVersionItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

        public EsClientVersionItem(IDataReader dataReader) : base(dataReader) { }

        public int PlatformId { get; set; }
        public string Version { get; set; }
        public string VersionTag { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// News and Bugs start null, so callers must assign lists before adding lines.
        /// </summary>
        public List<string> News { get; set; }
        public List<string> Bugs { get; set; }
    }
}
