/*
 * Bundles a SearchKey text with an enterprise id, DiskSn and platform id; it holds only data, and
 * its argument constructors forward to BaseDataEntity.
 */
using System.Data;
using syneTia;

namespace IxleTia.Enterprise
{
    public class EsFontSearchItem : BaseDataEntity
    {
        public EsFontSearchItem() { }
        public EsFontSearchItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

        public EsFontSearchItem(IDataReader dataReader) : base(dataReader) { }

        public int EnterpriseId { get; set; }
        public string SearchKey { get; set; }
        public string DiskSn { get; set; }
        public int PlatformId { get; set; }
    }
}
