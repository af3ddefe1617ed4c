/*
 * Holds a QR code's plain text and URL together with the inherited error fields.
 */
using syneTia;

namespace IxleTia
{
    public class QrCodeItem : BaseDataEntity
    {
        public QrCodeItem() : base() { }

        public QrCodeItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

        public string PlainText { get; set; }

        public string Url { get; set; }
    }
}
