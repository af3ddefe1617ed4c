/*
 * Holds an enterprise id, font id and DiskSn, the same three fields as EsFontActivateItem but in a
 * separate type. The bool, string and reader constructors pass straight to BaseDataEntity.
 */
using System.Data;
using syneTia;

namespace IxleTia.Enterprise
{
    public class EsFontPurchaseRequestItem : BaseDataEntity
    {
        public EsFontPurchaseRequestItem() { }
        public EsFontPurchaseRequestItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage) { }
        public EsFontPurchaseRequestItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

        public EsFontPurchaseRequestItem(IDataReader dataReader) : base(dataReader) { }

        public int EnterpriseId { get; set; }
        public int FontId { get; set; }
        public string DiskSn { get; set; }
    }
}
