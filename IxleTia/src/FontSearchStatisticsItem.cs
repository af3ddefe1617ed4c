/*
 * Data entity pairing a search key with a count and a begin and end date stamp held as strings. It
 * can be built from an error flag, a data reader or JSON. GetEntityByJson reports blank or
 * unparsable text through the Exception and ExceptionMessage fields instead of throwing.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    public class FontSearchStatisticsItem : BaseDataEntity
    {
        public FontSearchStatisticsItem()
        { }

        public FontSearchStatisticsItem(Boolean exception, String exceptionMessage)
            : base(exception, exceptionMessage)
        { }

        public FontSearchStatisticsItem(IDataReader dataReader)
            : base(dataReader)
        { }

        public string SearchKey { get; set; }

        public int Count { get; set; }

        /// <summary>
        /// Date stamps are kept as strings, so their format is whatever the source supplies; no
        /// parsing happens here.
        /// </summary>
        public string DateStampBegin { get; set; }

        public string DateStampEnd { get; set; }

        public static FontSearchStatisticsItem GetEntityByJson(string json)
        {
            if (String.IsNullOrWhiteSpace(json))
            {
                return new FontSearchStatisticsItem { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                // A JSON literal null gives back null rather than an error entity.
                return JsonConvert.DeserializeObject<FontSearchStatisticsItem>(json);
            }
            catch (Exception ex)
            {
                return new FontSearchStatisticsItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
