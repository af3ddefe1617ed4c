/*
 * Holds an admin user's Uid and Pwd and builds one from JSON text. Blank text or a deserialization
 * error comes back as an AdminUserItem with the Exception flag set and the reason in
 * ExceptionMessage, so callers check that flag rather than catching.
 */
using syneTia;
using Newtonsoft.Json;
using System;

namespace IxleTia
{
    public class AdminUserItem : BaseDataEntity
    {
        /// <summary>
        /// 用户名
        /// </summary>
        public string Uid { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string Pwd { get; set; }

        public static AdminUserItem GetEntityByJson(string json)
        {
            // Null, empty or whitespace-only text such as "  " is rejected before Json.NET sees
            // it; the message is taken from a new ArgumentNullException for json, which is never
            // thrown.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new AdminUserItem { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            AdminUserItem aui;
            try
            {
                aui = JsonConvert.DeserializeObject<AdminUserItem>(json);
            }
            catch (Exception ex)
            {
                return new AdminUserItem { Exception = true, ExceptionMessage = ex.Message };
            }

            return aui;
        }
    }
}
