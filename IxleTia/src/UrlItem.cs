/*
 * Describes one link entry with a name, title, icon URL, target URL and owning user GUID. It can
 * be built from a data reader, from error details through two constructor overloads, or from JSON
 * through GetEntityByJson, which reports blank or malformed input by returning a flagged instance
 * instead of throwing.
 */
using System;
using System.Data;
using syneTia;
using Newtonsoft.Json;


namespace IxleTia
{
    public class UrlItem : BaseDataEntity
    {
        public UrlItem()
        {

        }

        public UrlItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        /// <summary>
        /// This overload passes a code string instead of a bool flag to BaseDataEntity.
        /// </summary>
        public UrlItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        public UrlItem(IDataReader dataReader) : base(dataReader)
        {

        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 图标地址
        /// </summary>
        public string IconUrl { get; set; }

        /// <summary>
        /// 栏目地址
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 用户GUID
        /// </summary>
        public string UserGuid { get; set; }

        public static UrlItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                // Whitespace-only input is treated the same as null.
                return new UrlItem { Exception = true, ExceptionMessage = new ArgumentNullException(nameof(json)).Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<UrlItem>(json);
            }
            catch (Exception ex)
            {
                return new UrlItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
