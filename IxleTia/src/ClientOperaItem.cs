/*
 * Records one client-side operation: which action, platform, disk serial, client version, OEM tag,
 * user, font and sort order. It can be rebuilt from JSON with the shared pattern, where blank
 * input or a Json.NET error produces a ClientOperaItem with Exception set rather than an
 * exception.
 */
using syneTia;
using Newtonsoft.Json;
using System;
using System.Data;

namespace IxleTia
{
    public class ClientOperaItem : BaseDataEntity
    {
        public ClientOperaItem()
        { }

        /// <summary>
        /// The overloads differ by their first argument, a bool flag here and a string code in the
        /// next one; each forwards to the matching base constructor.
        /// </summary>
        public ClientOperaItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        { }

        public ClientOperaItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        { }

        public ClientOperaItem(IDataReader dataReader) : base(dataReader)
        { }

        /// <summary>
        /// 操作标记
        /// </summary>
        public string OperaTag { get; set; }
        /// <summary>
        /// 平台ID
        /// </summary>
        public int PlatformId { get; set; }
        /// <summary>
        /// 磁盘序列号
        /// </summary>
        public string DiskSn { get; set; }
        /// <summary>
        /// 客户端版本号
        /// </summary>
        public string ClientVersion { get; set; }
        /// <summary>
        /// OEM编号
        /// </summary>
        public string ClientOemTag { get; set; }
        /// <summary>
        /// 用户GUID
        /// </summary>
        public string UserGuid { get; set; }
        /// <summary>
        /// 字库ID
        /// </summary>
        public int FontId { get; set; }
        /// <summary>
        /// 排序方式
        /// </summary>
        public string SortTypeTag { get; set; }
        /// <summary>
        /// 通过Json获取客户端操作实体
        /// </summary>
        /// <param name="json">Json文本</param>
        /// <returns>客户端操作实体</returns>
        public static ClientOperaItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new ClientOperaItem { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                // PlatformId and FontId stay 0 when their keys are missing. A value such as "abc"
                // for either makes Json.NET throw, and the catch below turns that into a flagged
                // entity.
                return JsonConvert.DeserializeObject<ClientOperaItem>(json);
            }
            catch (Exception ex)
            {
                return new ClientOperaItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
