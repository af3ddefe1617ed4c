/*
 * Carries a user's font activation record (user guid, platform, client version, product id and
 * name, and the activated flag) and parses it from JSON. On blank or malformed input it returns an
 * item with Exception set and the error message, instead of throwing.
 */
using System;
using syneTia;
using Newtonsoft.Json;

namespace IxleTia
{
    /// <summary>
    /// 用户激活表
    /// </summary>
    public class FontActivateItem : BaseDataEntity
    {
        public string UserGuid { get; set; }
        public int PlatformId { get; set; }
        public string ClientVersion { get; set; }
        public int ProductId { get; set; }
        public string ProductName { get; set; }
        public bool IsActivated { get; set; }

        public static FontActivateItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FontActivateItem()
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message
                };
            }

            try
            {
                // The result is returned as is. JSON that omits a field leaves it at its default:
                // null for strings, 0 for ints, false for IsActivated.
                return JsonConvert.DeserializeObject<FontActivateItem>(json);
            }
            catch (Exception ex)
            {
                return new FontActivateItem()
                {
                    Exception = true,
                    ExceptionMessage = ex.Message
                };
            }
        }
    }
}
