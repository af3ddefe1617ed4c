/*
 * Data entity holding a single title, built empty, from an error flag and message, from a data
 * reader, or from JSON. GetEntityByJson returns an entity flagged with Exception for blank text or
 * parse failures instead of throwing.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    public class FontFreeTagItem : BaseDataEntity
    {
        public FontFreeTagItem()
        { }

        public FontFreeTagItem(Boolean exception, String exceptionMessage)
            : base(exception, exceptionMessage)
        { }

        public FontFreeTagItem(IDataReader dataReader)
            : base(dataReader)
        { }

        public string Title { get; set; }

        public static FontFreeTagItem GetEntityByJson(string json)
        {
            if (String.IsNullOrWhiteSpace(json))
            {
                // Whitespace-only text counts as missing, and the error message is taken from a
                // fresh ArgumentNullException for "json".
                return new FontFreeTagItem { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<FontFreeTagItem>(json);
            }
            catch (Exception ex)
            {
                // Parse errors become an error entity; the exception itself is not rethrown.
                return new FontFreeTagItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
