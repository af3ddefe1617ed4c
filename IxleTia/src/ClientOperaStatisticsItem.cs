/*
 * Holds a count of how often one operation tag fired between two date stamps. It is built from a
 * data reader through the base class or from JSON. GetEntityByJson returns an instance with
 * Exception set for blank or unparsable text instead of throwing.
 */
using syneTia;
using Newtonsoft.Json;
using System;
using System.Data;

namespace IxleTia
{
    public class ClientOperaStatisticsItem : BaseDataEntity
    {
        public ClientOperaStatisticsItem()
        { }

        /// <summary>
        /// Unlike most sibling entities, this type has no constructor that takes a string exception
        /// code.
        /// </summary>
        public ClientOperaStatisticsItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        { }

        public ClientOperaStatisticsItem(IDataReader dataReader) : base(dataReader)
        { }

        /// <summary>
        /// 统计项
        /// </summary>
        public string OperaTag { get; set; }

        /// <summary>
        /// 触发次数
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 起始日期
        /// </summary>
        public string DateStampBegin { get; set; }

        /// <summary>
        /// 截止日期
        /// </summary>
        public string DateStampEnd { get; set; }

        /// <summary>
        /// 通过Json获取客户端操作统计实体
        /// </summary>
        /// <param name="json">Json文本</param>
        /// <returns>客户端操作统计实体</returns>
        public static ClientOperaStatisticsItem GetEntityByJson(string json)
        {
            // Blank text such as "" returns early with the ArgumentNullException message for json.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new ClientOperaStatisticsItem { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                // Count stays 0 when absent, and a value Json.NET cannot convert to int throws,
                // which the catch reports.
                return JsonConvert.DeserializeObject<ClientOperaStatisticsItem>(json);
            }
            catch (Exception ex)
            {
                return new ClientOperaStatisticsItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
