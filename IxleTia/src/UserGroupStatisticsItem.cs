/*
 * Pairs a group name with a count and derives from BaseDataEntity through its full name.
 * GetEntityByJson returns a new instance flagged through Exception and ExceptionMessage on blank
 * or malformed text instead of throwing.
 */
using System;
using Newtonsoft.Json;

namespace IxleTia
{
    public class UserGroupStatisticsItem : syneTia.BaseDataEntity
    {
        public UserGroupStatisticsItem()
        {
            
        }
        public string Name { get; set; }

        public int Count { get; set; }

        public static UserGroupStatisticsItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new UserGroupStatisticsItem { Exception = true, ExceptionMessage = new ArgumentNullException(nameof(json)).Message };
            }

            try
            {
                // Keys missing from the JSON leave Name null and Count zero.
                return JsonConvert.DeserializeObject<UserGroupStatisticsItem>(json);
            }
            catch (Exception ex)
            {
                return new UserGroupStatisticsItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
