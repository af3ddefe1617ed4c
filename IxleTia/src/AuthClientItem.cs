/*
 * Describes one authorised client by its name, authorised fonts and authorisation code. It is
 * filled either from a data reader through the base class or from JSON via GetEntityByJson. The
 * JSON path turns blank input and deserialization errors into an instance with Exception set, so
 * it does not throw in those cases.
 */
using syneTia;
using Newtonsoft.Json;
using System;
using System.Data;

namespace IxleTia
{
    /// <summary>
    /// 客户端授权列表实体
    /// 字段请参考：字段说明书 客户端授权 - 获取授权客户端列表
    /// </summary>
    public class AuthClientItem:BaseDataEntity
    {
        /// <summary>
        /// 客户端授权列表实体
        /// </summary>
        public AuthClientItem()
        { }

        /// <summary>
        /// 客户端授权列表实体
        /// </summary>
        public AuthClientItem(IDataReader dataReader):base(dataReader)
        { }

        /// <summary>
        /// 授权客户
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 授权字库
        /// </summary>
        public FontList AuthFont { get; set; }

        /// <summary>
        /// 授权码
        /// </summary>
        public string AuthSn { get; set; }

        /// <summary>
        /// 通过Json获取客户端授权列表实体
        /// </summary>
        /// <param name="json">Json文本</param>
        /// <returns>客户端授权列表实体</returns>
        public static AuthClientItem GetEntityByJson(string json)
        {
            // Whitespace counts as blank here; the message comes from a new ArgumentNullException
            // named json, which is built but never thrown.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new AuthClientItem { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                // Json.NET matches the Name, AuthFont and AuthSn keys to properties by name,
                // ignoring case by default.
                return JsonConvert.DeserializeObject<AuthClientItem>(json);
            }
            catch (Exception ex)
            {
                return new AuthClientItem { Exception = true, ExceptionMessage = ex.Message };
            }
        }
    }
}
