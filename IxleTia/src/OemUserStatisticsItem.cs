/*
 * Holds user, registration and login counts for one OEM over a period bounded by two string date
 * stamps. It can be filled from a data reader or from JSON through GetEntityByJson, which reports
 * blank or malformed input by setting Exception and ExceptionMessage on a fresh instance.
 */
using System.Data;
using syneTia;
using System;
using Newtonsoft.Json;

namespace IxleTia
{
    public class OemUserStatisticsItem : BaseDataEntity
    {
        public OemUserStatisticsItem()
        {

        }

        public OemUserStatisticsItem(IDataReader dataReader) : base(dataReader)
        {
            
        }

        /// <summary>
        /// Counts default to zero when absent from the JSON.
        /// </summary>
        public int UserCount { get; set; }

        public int RegisterCount { get; set; }

        public int LoginCount { get; set; }

        public string DateStampBegin { get; set; }

        public string DateStampEnd { get; set; }

        public static OemUserStatisticsItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new OemUserStatisticsItem { Exception = true, ExceptionMessage = new ArgumentNullException(nameof(json)).Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<OemUserStatisticsItem>(json);
            }
            catch (Exception ex)
            {
                return new OemUserStatisticsItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
