/*
 * Describes one client version for a platform: version number and tag, download URL, and lists of
 * news entries and fixed bugs. It is loaded from a data reader through the base class or from
 * JSON. Blank or unparsable JSON text becomes a ClientVersionItem with Exception set instead of an
 * exception.
 */
using syneTia;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;

namespace IxleTia
{
    /// <summary>
    /// 客户端版本信息实体
    /// </summary>
    public class ClientVersionItem : BaseDataEntity
    {
        /// <summary>
        /// 客户端版本信息实体
        /// </summary>
        public ClientVersionItem()
        { }

        /// <summary>
        /// 客户端版本信息实体
        /// </summary> 
        public ClientVersionItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        { }

        /// <summary>
        /// 客户端版本信息实体
        /// </summary> 
        public ClientVersionItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        { }

        /// <summary>
        /// 客户端版本信息实体
        /// </summary>
        public ClientVersionItem(IDataReader dataReader) : base(dataReader)
        { }

        #region 属性

		/// <summary>
		/// 平台类型ID
		/// </summary>
        public int PlatformId { get; set; }

		/// <summary>
		/// 版本号
		/// </summary>
        public string Version { get; set; }	
		
		/// <summary>
		/// 版本标记
		/// </summary>
        public string VersionTag { get; set; }

		/// <summary>
		/// 下载Url
		/// </summary>
        public string Url { get; set; }

		/// <summary>
		/// 更新日志
		/// </summary>
        public List<string> News { get; set; }
		
		/// <summary>
		/// 修复Bug
		/// </summary>
        public List<string> Bugs { get; set; }

		#endregion

		/// <summary>
		/// 通过Json获取客户端版本信息实体
		/// </summary>
		/// <param name="json">Json文本</param>
		/// <returns>客户端版本信息实体</returns>
        public static ClientVersionItem GetEntityByJson(string json)
        {
            // Whitespace-only text such as a lone tab counts as blank; the message is taken from a
            // new ArgumentNullException for json without throwing it.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new ClientVersionItem { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                // News and Bugs map from JSON string arrays; when those keys are absent they stay
                // null, so readers must check before enumerating.
                return JsonConvert.DeserializeObject<ClientVersionItem>(json);
            }
            catch (Exception ex)
            {
                // Any Json.NET failure, such as text where PlatformId expects an integer, is
                // reported through ExceptionMessage.
                return new ClientVersionItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
