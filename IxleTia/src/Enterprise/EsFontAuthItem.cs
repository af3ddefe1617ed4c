/*
 * Links an enterprise, a font and a FontAuthRangeId with start and expiry date stamps kept as
 * strings, using only the implicit constructor.
 */
using syneTia;

namespace IxleTia.Enterprise
{
    public class EsFontAuthItem : BaseDataEntity
    {
        public int EnterpriseId { get; set; }
        public int FontId { get; set; }
        public int FontAuthRangeId { get; set; }
        public string AuthStartDateStamp { get; set; }
        public string ExpirationDateStamp { get; set; }
    }
}
