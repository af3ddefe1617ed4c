/*
 * Holds user statistics for the period between two string date stamps, as a rate and a count for
 * each of the Next1, Next3, Next7 and Next30 groups. The user GUID lists behind each figure are
 * excluded from JSON, so serialized output carries only counts, rates and dates. GetEntityByJson
 * rebuilds an instance and signals blank or malformed text through Exception and ExceptionMessage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using syneTia;
using Newtonsoft.Json;

namespace IxleTia
{
    /// <summary>
    /// 用户打开率统计信息实体
    /// </summary>
    public class UserArrivalRateStatisticsItem : BaseDataEntity
    {
        public UserArrivalRateStatisticsItem()
        {

        }

        public UserArrivalRateStatisticsItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public UserArrivalRateStatisticsItem(IDataReader dataReader) : base(dataReader)
        {
            
        }

        public int UserCount { get; set; }

        /// <summary>
        /// Never serialized, so GetEntityByJson always leaves this list and the other GUID lists
        /// null.
        /// </summary>
        [JsonIgnore]
        public List<string> UserGuidList { get; set; }

        /// <summary>
        /// Rates and counts are stored independently; nothing here derives one from the other or
        /// from UserCount.
        /// </summary>
        public float Next1ArrivalRate { get; set; }

        public int Next1ArrivalCount { get; set; }

        [JsonIgnore]
        public List<string> Next1UserGuidList { get; set; }

        public float Next3ArrivalRate { get; set; }

        public int Next3ArrivalCount { get; set; }

        [JsonIgnore]
        public List<string> Next3UserGuidList { get; set; }

        public float Next7ArrivalRate { get; set; }

        public int Next7ArrivalCount { get; set; }

        [JsonIgnore]
        public List<string> Next7UserGuidList { get; set; }

        public float Next30ArrivalRate { get; set; }

        public int Next30ArrivalCount { get; set; }

        [JsonIgnore]
        public List<string> Next30UserGuidList { get; set; }

        public string DateStampBegin { get; set; }

        public string DateStampEnd { get; set; }

        public static UserArrivalRateStatisticsItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new UserArrivalRateStatisticsItem { Exception = true, ExceptionMessage = new ArgumentNullException(nameof(json)).Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<UserArrivalRateStatisticsItem>(json);
            }
            catch (Exception ex)
            {
                return new UserArrivalRateStatisticsItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
