/*
 * Represents a startup notice with a title and content, filled from a data reader through the base
 * class or parsed from JSON. The JSON factory does not throw for blank or malformed text. Instead
 * it returns a ClientStartupNoticeItem with Exception set and the reason in ExceptionMessage.
 */
using syneTia;
using Newtonsoft.Json;
using System;
using System.Data;

namespace IxleTia
{
    public class ClientStartupNoticeItem : BaseDataEntity
    {
        public ClientStartupNoticeItem()
        { }

        public ClientStartupNoticeItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        { }

        public ClientStartupNoticeItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        { }

        public ClientStartupNoticeItem(IDataReader dataReader) : base(dataReader)
        { }


        public string Title { get; set; }
        public string Content { get; set; }

        /// <summary>
        /// 通过Json获取客户端启动公告实体
        /// </summary>
        /// <param name="json">Json文本</param>
        /// <returns>客户端启动公告实体</returns>
        public static ClientStartupNoticeItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new ClientStartupNoticeItem { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                // Unknown keys are skipped under Json.NET's default settings, so extra fields in
                // the notice JSON do not cause a failure.
                return JsonConvert.DeserializeObject<ClientStartupNoticeItem>(json);
            }
            catch (Exception ex)
            {
                return new ClientStartupNoticeItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
