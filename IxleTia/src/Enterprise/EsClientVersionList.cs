/*
 * Wraps a list of client version items in a BaseDataEntity so a set of releases carries the base's
 * exception fields; List stays null until assigned.
 */
using System.Collections.Generic;
using System.Data;
using syneTia;

namespace IxleTia.Enterprise
{
    public class EsClientVersionList : BaseDataEntity
    {
        public EsClientVersionList() { }
        public EsClientVersionList(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

        public EsClientVersionList(IDataReader dataReader) : base(dataReader) { }

        public List<EsClientVersionItem> List { get; set; }
    }
}
