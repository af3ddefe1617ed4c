/*
 * Builds a user's full font state on a background thread: official fonts with private fonts
 * appended, plus the user's activation, favorite and group mappings, all returned together as one
 * four-part tuple. GetClientFontListAsync runs the synchronous GetClientFontList inside a
 * BackgroundWorker and hands the tuple to the caller's handler when the worker completes. Any
 * exception while gathering replaces the whole result with a fallback tuple, so the handler never
 * sees a partly filled one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using IxleTia;
using syneTia;

namespace DrateRex
{
    /// <summary>
    /// 表示客户端字体管理类
    /// </summary>
    public class ClientFontManager : BaseClient
    {
        /// <summary>
        /// 表示获取客户端字体信息处理程序
        /// </summary>
        /// <param name="fontListInfo">字体信息列表</param>
        public delegate void GetClientFontListHandler(Tuple<FontList, UserFontActivateMapItem, UserFontFavoriteMapItem, UserFontGroupMapItem> fontListInfo);

        /// <summary>
        /// 获取客户端字体信息
        /// </summary>
        /// <param name="userItem">用户</param>
        /// <returns>字体列表+字体激活信息+字体收藏信息+字体分组信息</returns>
        private static Tuple<FontList, UserFontActivateMapItem, UserFontFavoriteMapItem, UserFontGroupMapItem> GetClientFontList(UserItem userItem)
        {
            try
            {
                var fontList = OfficialFontManager.GetOfficialFontList(userItem);
                var privateFontList = PrivateFontManager.GetPrivateFontList(userItem);
                // The private list is optional: when it is null the official list is returned
                // unchanged, otherwise its entries are added after the official ones.
                if (privateFontList != null)
                {
                    fontList.AddRange(privateFontList);
                }
                // Each mapping lookup is sent a fresh item that carries only the user's Guid, and
                // the three requests run one after another on the worker thread.
                var userFontActivateMapItem = FontActivateManager.GetUserFontActivateMapItem(new UserFontActivateMapItem { UserGuid = userItem.Guid });
                var userFontFavoriteMapItem = FontFavoriteManager.GetUserFontFavoriteMapItem(new UserFontFavoriteMapItem { UserGuid = userItem.Guid });
                var userFontGroupMapItem = FontGroupManager.GetUserFontGroupMapItem(new UserFontGroupMapItem { UserGuid = userItem.Guid });
                return new Tuple<FontList, UserFontActivateMapItem, UserFontFavoriteMapItem, UserFontGroupMapItem>(fontList, userFontActivateMapItem, userFontFavoriteMapItem, userFontGroupMapItem);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // The fallback holds an empty font list and three mapping items built with true
                // and the exception message, so the failure can be read from any of the mapping
                // parts.
                return new Tuple<FontList, UserFontActivateMapItem, UserFontFavoriteMapItem, UserFontGroupMapItem>(new FontList(), new UserFontActivateMapItem(true, ex.Message), new UserFontFavoriteMapItem(true, ex.Message), new UserFontGroupMapItem(true, ex.Message));
            }
        }

        /// <summary>
        /// 获取客户端字体信息
        /// <param name="userItem">用户</param>
        /// <param name="handler">获取字体列表处理程序</param>
        /// </summary>
        public static void GetClientFontListAsync(UserItem userItem, GetClientFontListHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = GetClientFontList(userItem);
            };

            worker.RunWorkerCompleted +=  (sender, e) =>
            {
                // The handler needs the exact tuple type; with a null handler the data is still
                // fetched and then dropped.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(Tuple<FontList, UserFontActivateMapItem, UserFontFavoriteMapItem, UserFontGroupMapItem>))
                {
                    handler(e.Result as Tuple<FontList, UserFontActivateMapItem, UserFontFavoriteMapItem, UserFontGroupMapItem>);
                }
            };

            worker.RunWorkerAsync();
        }
    }
}
