/*
 * Asks the server's private-font endpoint for the user's uploaded fonts, using the base client's
 * CallWebApi with the app key.
 */
using System;
using IxleTia;

namespace DrateRex
{
    /// <summary>
    /// 私有字体管理类
    /// </summary>
    public class PrivateFontManager : syneTia.BaseClient
    {
        /// <summary>
        /// 获取用户上传的私有字体列表
        /// </summary>
        /// <returns></returns>
        internal static FontList GetPrivateFontList(UserItem userItem)
        {
            try
            {
                return CallWebApi<FontList>(userItem, Config.PrivateFontManagerApiUrl, "GetPrivateFontList", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // Any exception is printed and an empty list is returned, so callers get a list
                // instead of an exception.
                return new FontList();
            }
        }
    }
}
