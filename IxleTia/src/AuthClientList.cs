/*
 * Wraps a list of AuthClientItem entries in a BaseDataEntity so a whole client-authorisation
 * listing can be parsed from one JSON object whose List key holds the array. Blank or malformed
 * text yields an instance with Exception set and List left null.
 */
using syneTia;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace IxleTia
{
    /// <summary>
    /// 客户端授权列表
    /// 字段请参考：字段说明书 客户端授权 - 获取授权客户端列表
    /// </summary>
    public class AuthClientList : BaseDataEntity
    {
        /// <summary>
        /// 客户端授权列表
        /// </summary>
        public List<AuthClientItem> List { get; set; }

        /// <summary>
        /// 通过Json获取客户端授权列表实体
        /// </summary>
        /// <param name="json">Json文本</param>
        /// <returns>客户端授权列表实体</returns>
        public static AuthClientList GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new AuthClientList { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                // Each element of the JSON array under the List key is deserialized as an
                // AuthClientItem.
                return JsonConvert.DeserializeObject<AuthClientList>(json);
            }
            catch (Exception ex)
            {
                return new AuthClientList { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
