/*
 * Holds a couplet for one font: three text lines plus a byte array, which Newtonsoft.Json writes
 * as a base64 string, with no JSON helper of its own.
 */
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    public class FontCoupletItem : BaseDataEntity
    {
        public int FontId { get; set; }
        public string FirstLine { get; set; }
        public string SecondLine { get; set; }
        public string MiddleLine { get; set; }
        public byte[] Couplet { get; set; }
    }
}
