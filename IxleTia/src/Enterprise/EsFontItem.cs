/*
 * Describes one font offered to an enterprise and derives values from it: UpdateAuthStatus turns
 * ExpirationDateStamp into ExpirationDays, and the URL and path methods build strings from
 * ProductSetName, Version and ProductFileName, with both preview methods sharing one file-name
 * pattern.
 */
using System;
using System.Data;
using syneTia;

namespace IxleTia.Enterprise
{
    public class EsFontItem : BaseDataEntity
    {
        public EsFontItem() { }
        public EsFontItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage) { }
        public EsFontItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

        public EsFontItem(IDataReader dataReader) : base(dataReader) { }
        
        public string ProductSetName { get; set; }
        public string ProductName { get; set; }
        public string PostscriptName { get; set; }
        public string Format { get; set; }
        public string Version { get; set; }
        public string ProductFileName { get; set; }
        public string AuthStartDateStamp { get; set; }
        public string ExpirationDateStamp { get; set; }
        public int ExpirationDays { get; set; }
        public int AuthRangeId { get; set; }
        public string AuthRangeName { get; set; }
        public bool IsPurchaseRequested { get; set; }
        public bool IsActivated { get; set; }

        public void UpdateAuthStatus()
        {
            // A blank stamp leaves ExpirationDays at whatever it held, zero for a fresh object.
            if (string.IsNullOrWhiteSpace(ExpirationDateStamp))
            {
                return;
            }

            // The stamp must be exactly eight digits as year, month and day; anything else makes
            // ParseExact throw FormatException, which is not caught here.
            DateTime date = DateTime.ParseExact(ExpirationDateStamp, "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture);
            // TimeSpan.Days truncates toward zero: at 10:00, a stamp for today gives -10 hours and
            // tomorrow gives 14 hours, both 0 days, while yesterday gives -34 hours, so -1.
            ExpirationDays = (date - DateTime.Now).Days;
        }

        public string GetRemoteFileUrl(string productFileUrlHeader, string userGuid)
        {
            // Nothing is inserted between the header and ProductSetName, so the header must end in
            // a slash: "h/", "A", "1.0" and "f.ttf" yield "h/A/1.0/f.ttf".
            return productFileUrlHeader + ProductSetName + "/" + Version + "/"  + ProductFileName;
        }

        public string GetRemotePreviewFile(bool fixPreviewTag, string previewTag, string colorTag, int fontSize, string fixPreviewFileUrlHeader, string previewFileUrlHeader)
        {
            // Only the last extension is dropped, so "A.B.otf" with tags "p" and "c" and size 24
            // becomes "A.B_p_c_24"; a ProductFileName with no dot makes Substring throw.
            string s = string.Format("{0}_{1}_{2}_{3}", ProductFileName.Substring(0, ProductFileName.LastIndexOf('.')), previewTag, colorTag, fontSize);

            return
                fixPreviewTag
                    ? (fixPreviewFileUrlHeader + ProductSetName + "/" + Version + "/" + s + ".png")
                    : (previewFileUrlHeader + ProductSetName + "/" + Version + "/" + s + ".png");
        }

        public string GetLocalPreviewFile(bool fixPreviewTag, string previewTag, string colorTag, int fontSize)
        {
            string s = string.Format("{0}_{1}_{2}_{3}", ProductFileName.Substring(0, ProductFileName.LastIndexOf('.')), previewTag, colorTag, fontSize);

            return ApplicationManager.EsApplicationDataTempPath + s + ".png";
        }
    }
}
