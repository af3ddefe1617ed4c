/*
 * Carries an invoice's amount, order id and URL, built either from a data reader through the base
 * class or from JSON. GetEntityByJson turns blank text and deserialization errors into a
 * BillheadItem with Exception set and ExceptionMessage filled, leaving the data properties null.
 */
using syneTia;
using Newtonsoft.Json;
using System;
using System.Data;

namespace IxleTia
{
    public class BillheadItem : BaseDataEntity
    {
        public BillheadItem()
        { }

        public BillheadItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        { }

        public BillheadItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        { }

        public BillheadItem(IDataReader dataReader) : base(dataReader)
        { }


        /// <summary>
        /// Amount is held as text, so a JSON number such as 12.5 and a JSON string both end up here
        /// as a string.
        /// </summary>
        public string Amount { get; set; }
        public string OrderId { get; set; }
        public string Url { get; set; }

        /// <summary>
        /// 通过Json获取发票实体
        /// </summary>
        /// <param name="json">Json文本</param>
        /// <returns>发票实体</returns>
        public static BillheadItem GetEntityByJson(string json)
        {
            // Blank text returns early with the ArgumentNullException message for json and never
            // reaches Json.NET.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new BillheadItem { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<BillheadItem>(json);
            }
            catch (Exception ex)
            {
                return new BillheadItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }

    }
}
