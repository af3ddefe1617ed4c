/*
 * Holds the enterprise id, font id and DiskSn for a font activation, as plain values with no
 * logic. Constructors with a bool or string exception argument, or an IDataReader, hand it to
 * BaseDataEntity.
 */
using System.Data;
using syneTia;

namespace IxleTia.Enterprise
{
    public class EsFontActivateItem : BaseDataEntity
    {
        public EsFontActivateItem() { }
        public EsFontActivateItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage) { }
        public EsFontActivateItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

        public EsFontActivateItem(IDataReader dataReader) : base(dataReader) { }

        public int EnterpriseId { get; set; }
        public int FontId { get; set; }
        public string DiskSn { get; set; }
    }
}
