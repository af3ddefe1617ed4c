/*
 * Holds install counts for a date range, split by Windows and Mac and by OEM versus non-OEM
 * systems. It is filled from a data reader or from JSON through GetEntityByJson, which on blank or
 * unparsable text returns a fresh instance with Exception set and the message in ExceptionMessage.
 */
using System;
using System.Data;
using syneTia;
using Newtonsoft.Json;

namespace IxleTia
{
    /// <summary>
    /// 用户数统计实体
    /// </summary>
    public class UserCountStatisticsItem : BaseDataEntity
    {
        public UserCountStatisticsItem()
        {

        }

        public UserCountStatisticsItem(IDataReader dataReader) : base(dataReader)
        {
            
        }

        /// <summary>
        /// 总安装数
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// 总的Win安装数
        /// </summary>
        public int WinCount { get; set; }

        /// <summary>
        /// 总的Mac安装数
        /// </summary>
        public int MacCount { get; set; }

        /// <summary>
        /// 非OEM系统安装数
        /// </summary>
        public int NonOemCount { get; set; }

        /// <summary>
        /// 非OEM系统Win安装数
        /// </summary>
        public int NonOemWinCount { get; set; }

        /// <summary>
        /// 非OEM系统Mac安装数
        /// </summary>
        public int NonOemMacCount { get; set; }

        /// <summary>
        /// OEM系统安装数
        /// </summary>
        public int OemCount { get; set; }

        /// <summary>
        /// OEM系统Win安装数
        /// </summary>
        public int OemWinCount { get; set; }

        /// <summary>
        /// OEM系统Mac安装数
        /// </summary>
        public int OemMacCount { get; set; }

        /// <summary>
        /// 统计起始日期
        /// </summary>
        public string DateStampBegin { get; set; }

        /// <summary>
        /// 统计截止日期
        /// </summary>
        public string DateStampEnd { get; set; }

        /// <summary>
        /// Each count is stored as given; nothing here checks that totals equal their Win and Mac
        /// or OEM and non-OEM parts, so a mismatch in the source passes through. Keys absent from
        /// the JSON leave their counts at zero.
        /// </summary>
        public static UserCountStatisticsItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                // Whitespace-only text is treated as missing.
                return new UserCountStatisticsItem { Exception = true, ExceptionMessage = new ArgumentNullException(nameof(json)).Message };
            }

            try
            {
                // The date stamps stay strings and are not validated.
                return JsonConvert.DeserializeObject<UserCountStatisticsItem>(json);
            }
            catch (Exception ex)
            {
                return new UserCountStatisticsItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
