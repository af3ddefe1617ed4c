/*
 * Records one font being applied by a user: which font, on which platform, under which app tag and
 * with what content. Instances come from a data reader, an error-flag constructor, or
 * GetEntityByJson, which turns blank or malformed JSON into an instance flagged through Exception
 * and ExceptionMessage.
 */
using System;
using System.Data;
using syneTia;
using Newtonsoft.Json;

namespace IxleTia
{
    public class FontApplyItem : BaseDataEntity
    {
        public FontApplyItem()
        {
            
        }

        public FontApplyItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public FontApplyItem(IDataReader dataReader) : base(dataReader)
        {

        }

        public string UserGuid { get; set; }

        /// <summary>
        /// 应用的字体ID
        /// </summary>
        public int FontId { get; set; }

        /// <summary>
        /// 应用的平台ID
        /// </summary>
        public int PlatformId { get; set; }

        /// <summary>
        /// 应用的标签
        /// </summary>
        public string AppTag { get; set; }

        /// <summary>
        /// 应用的内容
        /// </summary>
        public string Content { get; set; }

        public static FontApplyItem GetEntityByJson(string json)
        {
            // Whitespace-only text counts as missing, the same as null or empty.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FontApplyItem { Exception = true, ExceptionMessage = new ArgumentNullException(nameof(json)).Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<FontApplyItem>(json);
            }
            catch (Exception ex)
            {
                // Any deserialization failure is folded into the returned instance; only the
                // message is kept, not the exception itself.
                return new FontApplyItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
