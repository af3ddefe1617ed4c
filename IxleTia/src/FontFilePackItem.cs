/*
 * Data entity that pairs a list of font ids with a URL. It can be built empty, from an error flag
 * and message, from a data reader, or from JSON. GetEntityByJson reports bad input through the
 * returned entity instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    public class FontFilePackItem : BaseDataEntity
    {
        public FontFilePackItem()
        { }

        public FontFilePackItem(Boolean exception, String exceptionMessage)
            : base(exception, exceptionMessage)
        { }

        public FontFilePackItem(IDataReader dataReader)
            : base(dataReader)
        { }

        public List<int> FontIdList { get; set; }

        public string Url { get; set; }

        public static FontFilePackItem GetEntityByJson(string json)
        {
            // Blank or whitespace-only text gets no parse attempt. It yields an entity with
            // Exception set and the standard ArgumentNullException message for "json".
            if (String.IsNullOrWhiteSpace(json))
            {
                return new FontFilePackItem { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                // A JSON literal null deserializes to null, so callers can still get null back
                // from this path.
                return JsonConvert.DeserializeObject<FontFilePackItem>(json);
            }
            catch (Exception ex)
            {
                // Any deserialization error is turned into an error entity carrying the
                // exception's message.
                return new FontFilePackItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
