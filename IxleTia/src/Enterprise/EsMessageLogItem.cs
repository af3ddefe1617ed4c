/*
 * Pairs an EnterpriseId with a DiskSn and nothing else. Constructors that take a bool or string
 * exception argument, or an IDataReader, forward it to BaseDataEntity with no added logic.
 */
using System.Data;
using syneTia;

namespace IxleTia.Enterprise
{
    public class EsMessageLogItem : BaseDataEntity
    {
        public EsMessageLogItem() { }
        public EsMessageLogItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage) { }
        public EsMessageLogItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

        public EsMessageLogItem(IDataReader dataReader) : base(dataReader) { }

        public int EnterpriseId { get; set; }
        public string DiskSn { get; set; }
    }

}
