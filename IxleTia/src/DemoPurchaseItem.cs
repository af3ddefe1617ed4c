/*
 * Records a demo purchase with user and third-party ids, time, customer name, fonts, an integer
 * price, scene and demo. It is built from JSON, and an instance with Exception set is returned
 * when the text is blank or Json.NET fails.
 */
using syneTia;
using Newtonsoft.Json;
using System;

namespace IxleTia
{
    public class DemoPurchaseItem : BaseDataEntity
    {
        public string UserGuid { get; set; }

        public string ThirdPartGuid { get; set; }

        public string PurchaseTime { get; set; }

        public string CustomName { get; set; }

        public string Fonts { get; set; }

        public int Price { get; set; }

        public string Scene { get; set; }

        public string Demo { get; set; }

        public static DemoPurchaseItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new DemoPurchaseItem { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            // Starts as null and is returned as-is after a successful parse; a Price given as text
            // such as "abc" fails conversion to int and goes to the catch.
            DemoPurchaseItem dpi = null;
            try
            {
                dpi = JsonConvert.DeserializeObject<DemoPurchaseItem>(json);
            }
            catch (Exception ex)
            {
                return new DemoPurchaseItem { Exception = true, ExceptionMessage = ex.Message };
            }

            return dpi;
        }
    }
}
