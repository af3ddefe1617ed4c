/*
 * Data entity with a single Name, built empty, from an error flag and message, from a data reader,
 * or from JSON. GetEntityByJson returns an error-flagged entity for blank or unparsable text
 * instead of throwing.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    public class FontSetItem : BaseDataEntity
    {
        public FontSetItem()
        { }

        public FontSetItem(Boolean exception, String exceptionMessage)
            : base(exception, exceptionMessage)
        { }

        public FontSetItem(IDataReader dataReader)
            : base(dataReader)
        { }

        public string Name { get; set; }

        public static FontSetItem GetEntityByJson(string json)
        {
            if (String.IsNullOrWhiteSpace(json))
            {
                return new FontSetItem { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<FontSetItem>(json);
            }
            catch (Exception ex)
            {
                // Deserialization failures are reported through the returned entity, not thrown.
                return new FontSetItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
