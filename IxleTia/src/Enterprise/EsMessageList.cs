/*
 * Wraps a list of enterprise messages together with BaseDataEntity's exception fields; List starts
 * null, and the bool, string and IDataReader constructors do nothing beyond calling the base.
 */
using System.Collections.Generic;
using System.Data;
using syneTia;

namespace IxleTia.Enterprise
{
    public class EsMessageList : BaseDataEntity
    {
        public EsMessageList() { }
        public EsMessageList(bool exception, string exceptionMessage) : base(exception, exceptionMessage) { }
        public EsMessageList(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

        public EsMessageList(IDataReader dataReader) : base(dataReader) { }

        public List<EsMessageItem> List { get; set; }
    }
}
