/*
 * Holds user activity figures for a date range: active, newly registered and logged-in counts,
 * plus a flag for whether OEM is included. It comes from a data reader through the base class or
 * from JSON. Blank or malformed JSON text is returned as an instance whose Exception flag is set.
 */
using syneTia;
using Newtonsoft.Json;
using System;
using System.Data;

namespace IxleTia
{
    public class CommonUserStatisticsItem : BaseDataEntity
    {
        public CommonUserStatisticsItem()
        { }

        public CommonUserStatisticsItem(IDataReader dataReader) : base(dataReader)
        { }

        /// <summary>
        /// 活跃用户
        /// </summary>
        public int UserCount { get; set; }

        /// <summary>
        /// 新增用户
        /// </summary>
        public int RegisterCount { get; set; }

        /// <summary>
        /// 登陆用户
        /// </summary>
        public int LoginCount { get; set; }

        /// <summary>
        /// 起始日期
        /// </summary>
        public string DateStampBegin { get; set; }

        /// <summary>
        /// 截止日期
        /// </summary>
        public string DateStampEnd { get; set; }

        /// <summary>
        /// 含有OEM
        /// </summary>
        public bool ContainOem { get; set; }

        /// <summary>
        /// 通过Json获取用户统计实体
        /// </summary>
        /// <param name="json">Json文本</param>
        /// <returns>用户统计实体</returns>
        public static CommonUserStatisticsItem GetEntityByJson(string json)
        {
            // Blank text returns early with the ArgumentNullException message for json and never
            // reaches Json.NET.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new CommonUserStatisticsItem { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                // Missing numeric keys leave the counts at 0 and a missing ContainOem leaves it
                // false, so an absent value and a real zero look the same.
                return JsonConvert.DeserializeObject<CommonUserStatisticsItem>(json);
            }
            catch (Exception ex)
            {
                return new CommonUserStatisticsItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
