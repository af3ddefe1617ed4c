/*
 * Reads and writes a user's font activation mapping through the inherited CallWebApi, using one
 * configured URL and AppKey and the operation names "GetUserFontActivateMapItem" and
 * "SetUserFontActivateMapItem". The getter is internal so other classes in the assembly can call
 * it synchronously; ClientFontManager does this while assembling its combined font tuple on its
 * own worker thread. Both operations also have public Async wrappers that run them on a
 * BackgroundWorker and pass the result to a handler on completion.
 */
using System;
using System.ComponentModel;
using IxleTia;
using syneTia;

namespace DrateRex
{
    /// <summary>
    /// 字体激活信息管理类
    /// </summary>
    public class FontActivateManager : BaseClient
    {
        /// <summary>
        /// 表示获取用户字体激活信息处理程序
        /// </summary>
        /// <param name="userFontActivateMapItem">用户字体激活信息</param>
        public delegate void GetUserFontActivateMapItemHandler(UserFontActivateMapItem userFontActivateMapItem);

        /// <summary>
        /// 表示设置用户字体激活信息处理程序
        /// </summary>
        /// <param name="userFontActivateMapItem">用户字体激活信息</param>
        public delegate void SetUserFontActivateMapItemHandler(UserFontActivateMapItem userFontActivateMapItem);

        /// <summary>
        /// 获取用户字体激活信息
        /// </summary>
        /// <param name="userFontActivateMapItem">用户字体激活信息</param>
        /// <returns>用户字体激活信息</returns>
        internal static UserFontActivateMapItem GetUserFontActivateMapItem(UserFontActivateMapItem userFontActivateMapItem)
        {
            try
            {
                // The caller builds the request item; ClientFontManager sends one holding only the
                // user's Guid.
                return CallWebApi<UserFontActivateMapItem>(userFontActivateMapItem, Config.FontActivateManagerApiUrl, "GetUserFontActivateMapItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // On failure the returned item is built with true and the exception message, and
                // ClientFontManager passes it through inside its tuple rather than treating it as
                // a failure of the whole list.
                return new UserFontActivateMapItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 获取用户字体激活信息
        /// </summary>
        /// <param name="userFontActivateMapItem">用户字体激活信息</param>
        /// <param name="handler">获取用户字体激活信息处理程序</param>
        public static void GetUserFontActivateMapItemAsync(UserFontActivateMapItem userFontActivateMapItem, GetUserFontActivateMapItemHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = GetUserFontActivateMapItem(userFontActivateMapItem);
            };

            worker.RunWorkerCompleted += (sender, e) =>
            {
                // A null handler, or a result that is not exactly UserFontActivateMapItem, means
                // no callback.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontActivateMapItem))
                {
                    handler(e.Result as UserFontActivateMapItem);
                }
            };

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// 设置用户字体激活信息
        /// </summary>
        /// <param name="userFontActivateMapItem">用户字体激活信息</param>
        /// <returns>用户字体激活信息</returns>
        private static UserFontActivateMapItem SetUserFontActivateMapItem(UserFontActivateMapItem userFontActivateMapItem)
        {
            try
            {
                // The set call sends the whole item and returns the service's reply, not the item
                // that was sent.
                return CallWebApi<UserFontActivateMapItem>(userFontActivateMapItem, Config.FontActivateManagerApiUrl, "SetUserFontActivateMapItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserFontActivateMapItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 设置用户字体激活信息
        /// </summary>
        /// <param name="userFontActivateMapItem">用户字体激活信息</param>
        /// <param name="handler">设置用户字体激活信息处理程序</param>
        public static void SetUserFontActivateMapItemAsync(UserFontActivateMapItem userFontActivateMapItem, SetUserFontActivateMapItemHandler handler)
        {
            // Unlike the getter, the setter can only be reached through this wrapper, so every set
            // runs on a worker thread.
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = SetUserFontActivateMapItem(userFontActivateMapItem);
            };

            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontActivateMapItem))
                {
                    handler(e.Result as UserFontActivateMapItem);
                }
            };

            worker.RunWorkerAsync();
        }
    }
}
