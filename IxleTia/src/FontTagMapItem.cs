/*
 * Data entity linking one font, by id and name, to one tag, by id and name. It can be built empty,
 * from a data reader or from JSON. GetEntityByJson returns an error-flagged entity for blank or
 * unparsable text instead of throwing.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    public class FontTagMapItem : BaseDataEntity
    {
        public FontTagMapItem()
        { }

        public FontTagMapItem(IDataReader dataReader)
            : base(dataReader)
        { }

        public int FontId { get; set; }

        public string FontName { get; set; }

        public int FontTagId { get; set; }

        public string FontTagName { get; set; }

        public static FontTagMapItem GetEntityByJson(string json)
        {
            if (String.IsNullOrWhiteSpace(json))
            {
                return new FontTagMapItem { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<FontTagMapItem>(json);
            }
            catch (Exception ex)
            {
                // Parse errors are not rethrown but copied into ExceptionMessage.
                return new FontTagMapItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
