/*
 * Holds one membership license record: its type and code, the user's identity and contact fields,
 * company and customer details, a link, and begin, end and order date stamps. GetEntityByJson
 * builds it from JSON and returns an instance flagged through Exception and ExceptionMessage when
 * the text is blank or cannot be parsed.
 */
using System;
using syneTia;
using Newtonsoft.Json;

namespace IxleTia
{
    public class MemberLicenseItem : BaseDataEntity
    {
        public MemberLicenseItem()
        {
            
        }

        public MemberLicenseItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public MemberLicenseItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        public string Type { get; set; }
        
        public string Code { get; set; }

        public int UserId { get; set; }

        public string UserName { get; set; }

        public string IdCardNumber { get; set; }

        public string Tel { get; set; }

        /// <summary>
        /// The date stamps are stored as text; nothing here parses or compares them, so their
        /// format is whatever the source supplies.
        /// </summary>
        public string BeginDateStamp { get; set; }

        public string EndDateStamp { get; set; }

        public string OrderDateStamp { get; set; }

        public string CompanyName { get; set; }

        public string Uscc { get; set; }

        public string CustomerName { get; set; }

        public string CustomerUscc { get; set; }

        public string Url { get; set; }

        public static MemberLicenseItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new MemberLicenseItem {Exception = true, ExceptionMessage = new ArgumentNullException(nameof(json)).Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<MemberLicenseItem>(json);
            }
            catch (Exception ex)
            {
                return new MemberLicenseItem {Exception = true, ExceptionMessage = ex.Message};
            }
        }
    }
}
