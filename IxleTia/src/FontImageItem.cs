/*
 * Data entity describing a font preview image request or result: owner guid, product id, privacy
 * flag, preview text, colors, em size and preview URL. It can be built from an error flag, a data
 * reader or JSON. GetEntityByJson turns blank or unparsable text into an entity flagged with
 * Exception.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    public class FontImageItem : BaseDataEntity
    {
        public FontImageItem()
        { }

        public FontImageItem(Boolean exception, String exceptionMessage)
            : base(exception, exceptionMessage)
        { }

        public FontImageItem(IDataReader dataReader)
            : base(dataReader)
        { }

        public string UserGuid { get; set; }

        public int ProductId { get; set; }

        public bool IsPrivate { get; set; }

        public string PreviewText { get; set; }

        public string BackColor { get; set; }

        public string ForeColor { get; set; }

        public float EmSize { get; set; }

        public string PreviewUrl { get; set; }

        /// <summary>
        /// Excluded from JSON in both directions, so it is only set locally after deserializing and
        /// never reaches the serialized form.
        /// </summary>
        [JsonIgnore]
        public string LocalFile { get; set; }

        public static FontImageItem GetEntityByJson(string json)
        {
            if (String.IsNullOrWhiteSpace(json))
            {
                // Whitespace-only text is treated as missing input.
                return new FontImageItem { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<FontImageItem>(json);
            }
            catch (Exception ex)
            {
                // Deserialization failures are reported through ExceptionMessage rather than
                // thrown.
                return new FontImageItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
