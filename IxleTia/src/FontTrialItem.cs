/*
 * Data entity for a font trial request: owner guid, product id and name, the lines of text to try,
 * and an em size. It can be built only from its default constructor or from JSON. GetEntityByJson
 * turns blank or unparsable text into an entity flagged with Exception.
 */
using System;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    public class FontTrialItem : BaseDataEntity
    {
        public string UserGuid { get; set; }

        public int ProductId { get; set; }

        public string ProductName { get; set; }

        public string[] TrialLines { get; set; }

        public float EmSize { get; set; }

        public static FontTrialItem GetEntityByJson(string json)
        {
            if (String.IsNullOrWhiteSpace(json))
            {
                // Whitespace-only text is treated as missing input.
                return new FontTrialItem { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<FontTrialItem>(json);
            }
            catch (Exception ex)
            {
                // Any deserialization exception becomes an error entity.
                return new FontTrialItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
