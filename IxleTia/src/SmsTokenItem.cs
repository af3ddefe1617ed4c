/*
 * Carries an image as a Base64 string along with the inherited error fields. GetEntityByJson turns
 * blank input or a parse failure into an instance flagged through Exception and ExceptionMessage,
 * so callers check the flag rather than catch.
 */
using System;

using syneTia;
using Newtonsoft.Json;

namespace IxleTia
{
    public class SmsTokenItem : BaseDataEntity
    {
        public SmsTokenItem() : base()
        {
        }

        public SmsTokenItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

        public SmsTokenItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {
        }

        /// <summary>
        /// The image is kept as text; nothing here decodes it.
        /// </summary>
        public string ImageBase64String { get; set; }

        public static SmsTokenItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new SmsTokenItem { Exception = true, ExceptionMessage = new ArgumentNullException(nameof(json)).Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<SmsTokenItem>(json);
            }
            catch (Exception ex)
            {
                return new SmsTokenItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
