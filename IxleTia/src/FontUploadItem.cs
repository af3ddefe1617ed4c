/*
 * Describes one font file being uploaded by a user, with product name, format, version and file
 * name as metadata. GetEntityByJson fills only the metadata, and failures come back as an instance
 * flagged through Exception and ExceptionMessage rather than as a thrown exception.
 */
using System;
using System.Data;
using syneTia;
using Newtonsoft.Json;

namespace IxleTia
{
    public class FontUploadItem : BaseDataEntity
    {
        public FontUploadItem()
        {
            
        }

        public FontUploadItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public FontUploadItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        public FontUploadItem(IDataReader dataReader) : base(dataReader)
        {

        }

        public string UserGuid { get; set; }

        public string ProductName { get; set; }

        public string Format { get; set; }

        public string Version { get; set; }

        public string ProductFileName { get; set; }

        /// <summary>
        /// Excluded from JSON, so GetEntityByJson never reads the file bytes; they must be assigned
        /// separately and stay null until then.
        /// </summary>
        [JsonIgnore]
        public byte[] FileBuffer { get; set; }

        public static FontUploadItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FontUploadItem { Exception = true, ExceptionMessage = new ArgumentNullException(nameof(json)).Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<FontUploadItem>(json);
            }
            catch (Exception ex)
            {
                return new FontUploadItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
