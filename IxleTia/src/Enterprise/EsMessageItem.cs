/*
 * Carries a message for an enterprise, with a font name, an integer MessageTag and Content text,
 * plus two date stamps.
 */
using System.Data;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia.Enterprise
{
    public class EsMessageItem : BaseDataEntity
    {
        public EsMessageItem() { }
        public EsMessageItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

        public EsMessageItem(IDataReader dataReader) : base(dataReader) { }

        public int EnterpriseId { get; set; }
        public string FontName { get; set; }
        public int MessageTag { get; set; }
        /// <summary>
        /// JsonIgnore keeps both stamps out of Json.NET output and input, so serialized messages
        /// carry no dates.
        /// </summary>
        [JsonIgnore]
        public string AuthStartDateStamp { get; set; }
        [JsonIgnore]
        public string ExpirationDateStamp { get; set; }
        public string Content { get; set; }
    }
}
