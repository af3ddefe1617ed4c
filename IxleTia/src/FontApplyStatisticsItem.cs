/*
 * Carries one row of font request statistics for a time window, with the request count and
 * new-install counts split by Windows and Mac. GetEntityByJson builds it from JSON, returning an
 * item with Exception set on blank or malformed input. FontApplyStatisticsList is a plain list of
 * these rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using syneTia;

namespace IxleTia
{
    public class FontApplyStatisticsItem : BaseDataEntity
    {
        public FontApplyStatisticsItem()
        {
        }

        /// <summary>
        /// Hands the error flag and message straight to BaseDataEntity, so an error result can be
        /// built without setting the properties afterwards.
        /// </summary>
        public FontApplyStatisticsItem(bool exception, string exceptionMessage)
            : base(exception, exceptionMessage)
        {
        }

        public FontApplyStatisticsItem(IDataReader dataReader)
            : base(dataReader)
        {
        }

        public int FontId { get; set; } // 字体ID
        public string ProductName { get; set; } // 标准字名称
        public int Count { get; set; } // 请求统计
        /// <summary>
        /// Both window bounds are kept as strings; nothing here parses or checks them, so their
        /// format is set by whoever fills them.
        /// </summary>
        public string DateStampBegin { get; set; } // 统计开始时间戳
        public string DateStampEnd { get; set; } // 统计结束时间戳

        /// <summary>
        /// TotalCount, WinCount and MacCount are stored independently; no code here keeps
        /// TotalCount in step with the other two.
        /// </summary>
        public int TotalCount { get; set; } // 总的新增统计
        public int WinCount { get; set; } // 新增Win统计
        public int MacCount { get; set; } // 新增Mac统计

        /// <summary>
        /// Whitespace-only input, like empty or null, gives an error item with the
        /// ArgumentNullException message for "json". A parse failure gives the Newtonsoft.Json
        /// message instead.
        /// </summary>
        public static FontApplyStatisticsItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FontApplyStatisticsItem()
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message
                };
            }

            try
            {
                return JsonConvert.DeserializeObject<FontApplyStatisticsItem>(json);
            }
            catch (Exception ex)
            {
                return new FontApplyStatisticsItem()
                {
                    Exception = true,
                    ExceptionMessage = ex.Message
                };
            }
        }
    }

    /// <summary>
    /// Plain list; it carries no exception state of its own.
    /// </summary>
    public class FontApplyStatisticsList : List<FontApplyStatisticsItem>
    {
        public FontApplyStatisticsList()
        {
        }
    }
}
