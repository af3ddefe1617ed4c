/*
 * Wraps a list of enterprise items with BaseDataEntity's exception fields; unlike its sibling
 * lists it has no IDataReader constructor.
 */
using System.Collections.Generic;
using syneTia;

namespace IxleTia.Enterprise
{
    public class EsEnterpriseList : BaseDataEntity
    {
        public EsEnterpriseList() { }
        public EsEnterpriseList(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

        public List<EsEnterpriseItem> List { get; set; }
    }
}
