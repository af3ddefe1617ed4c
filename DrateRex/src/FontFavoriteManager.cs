/*
 * Sends five operations on a user's font favorite mapping (get, set, add, remove and reorder) to a
 * single favorite endpoint. Each operation is named by a string passed to BaseClient.CallWebApi
 * along with the app key. Every operation pairs a blocking method with an async wrapper, which
 * runs it on a BackgroundWorker and hands the result to a delegate once the worker completes.
 * UserFontFavoriteMapItem serves as both request and reply. On an exception, each blocking method
 * logs it and returns a new item built from true and the message, so the handler is still called.
 */
using System;
using System.ComponentModel;
using syneTia;
using IxleTia;

namespace DrateRex
{
    public class FontFavoriteManager : BaseClient
    {
        #region ------ 获取用户收藏映射数据 ------
        /// <summary>
        /// Internal, while the other blocking methods here are private, so other code in the same
        /// assembly can fetch the mapping synchronously. Such a caller waits for the whole request
        /// on its own thread.
        /// </summary>
        internal static UserFontFavoriteMapItem GetUserFontFavoriteMapItem(UserFontFavoriteMapItem userFontFavoriteMapItem)
        {
            try
            {
                // All five methods share Config.FontFavoriteManagerApiUrl and Config.AppKey, so
                // only this operation-name string tells them apart.
                UserFontFavoriteMapItem map = BaseClient.CallWebApi<UserFontFavoriteMapItem>(userFontFavoriteMapItem, Config.FontFavoriteManagerApiUrl, "GetUserFontFavoriteMapItem", Config.AppKey);
                return map;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // On failure, the returned item is built from true and ex.Message rather than
                // coming from the server.
                return new UserFontFavoriteMapItem(true, ex.Message);
            }
        }

        /// <summary>
        /// One delegate type per operation, all with the same signature. Each async method accepts
        /// only its own type, though a lambda converts to any of them.
        /// </summary>
        public delegate void GetUserFontFavoriteMapItemHandler(UserFontFavoriteMapItem userFontFavoriteMapItem);

        /// <summary>
        /// Returns immediately. The captured userFontFavoriteMapItem is read on a thread-pool
        /// thread afterwards, so changing it before the handler runs can change what is sent.
        /// </summary>
        public static void GetUserFontFavoriteMapItemAsync(UserFontFavoriteMapItem userFontFavoriteMapItem, GetUserFontFavoriteMapItemHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = GetUserFontFavoriteMapItem(userFontFavoriteMapItem);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // The handler is skipped if it is null, if the result is null, or if the result's
                // runtime type is not exactly UserFontFavoriteMapItem. Example: a timeout inside
                // the call gives new UserFontFavoriteMapItem(true, message), which is non-null and
                // of the exact type, so the handler receives it.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontFavoriteMapItem))
                {
                    handler(e.Result as UserFontFavoriteMapItem);
                }
            };
            worker.RunWorkerAsync();
        }
        #endregion

        #region ------ 设置用户收藏映射数据 ------
        /// <summary>
        /// Same request and reply type as the get operation. Only the operation name
        /// "SetUserFontFavoriteMapItem" changes.
        /// </summary>
        private static UserFontFavoriteMapItem SetUserFontFavoriteMapItem(UserFontFavoriteMapItem userFontFavoriteMapItem)
        {
            try
            {
                UserFontFavoriteMapItem map = BaseClient.CallWebApi<UserFontFavoriteMapItem>(userFontFavoriteMapItem, Config.FontFavoriteManagerApiUrl, "SetUserFontFavoriteMapItem", Config.AppKey);
                return map;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // Handler code cannot tell whether this object came from a failed call or from the
                // server, except through whatever the constructor sets from true and the message.
                return new UserFontFavoriteMapItem(true, ex.Message);
            }
        }

        public delegate void SetUserFontFavoriteMapItemHandler(UserFontFavoriteMapItem userFontFavoriteMapItem);

        /// <summary>
        /// Each call creates a new worker, so overlapping set, add or remove calls are not
        /// serialized and their handlers may complete in any order.
        /// </summary>
        public static void SetUserFontFavoriteMapItemAsync(UserFontFavoriteMapItem userFontFavoriteMapItem, SetUserFontFavoriteMapItemHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = SetUserFontFavoriteMapItem(userFontFavoriteMapItem);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontFavoriteMapItem))
                {
                    handler(e.Result as UserFontFavoriteMapItem);
                }
            };
            worker.RunWorkerAsync();
        }
        #endregion

        #region ------ 添加用户收藏映射数据 ------
        /// <summary>
        /// Add shares the endpoint and types of set and differs only in the operation name.
        /// </summary>
        private static UserFontFavoriteMapItem AddUserFontFavoriteMapItem(UserFontFavoriteMapItem userFontFavoriteMapItem)
        {
            try
            {
                UserFontFavoriteMapItem map = BaseClient.CallWebApi<UserFontFavoriteMapItem>(userFontFavoriteMapItem, Config.FontFavoriteManagerApiUrl, "AddUserFontFavoriteMapItem", Config.AppKey);
                return map;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserFontFavoriteMapItem(true, ex.Message);
            }
        }

        public delegate void AddUserFontFavoriteMapItemHandler(UserFontFavoriteMapItem userFontFavoriteMapItem);

        public static void AddUserFontFavoriteMapItemAsync(UserFontFavoriteMapItem userFontFavoriteMapItem, AddUserFontFavoriteMapItemHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = AddUserFontFavoriteMapItem(userFontFavoriteMapItem);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontFavoriteMapItem))
                {
                    handler(e.Result as UserFontFavoriteMapItem);
                }
            };
            // The work starts here. No reference to the worker is kept, so a started request
            // cannot be cancelled through this class.
            worker.RunWorkerAsync();
        }
        #endregion

        #region ------ 移除用户收藏映射数据 ------
        /// <summary>
        /// Remove follows the same pattern and also returns the map item type, not a status code.
        /// </summary>
        private static UserFontFavoriteMapItem RemoveUserFontFavoriteMapItem(UserFontFavoriteMapItem userFontFavoriteMapItem)
        {
            try
            {
                UserFontFavoriteMapItem map = BaseClient.CallWebApi<UserFontFavoriteMapItem>(userFontFavoriteMapItem, Config.FontFavoriteManagerApiUrl, "RemoveUserFontFavoriteMapItem", Config.AppKey);
                return map;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserFontFavoriteMapItem(true, ex.Message);
            }
        }

        public delegate void RemoveUserFontFavoriteMapItemHandler(UserFontFavoriteMapItem userFontFavoriteMapItem);

        public static void RemoveUserFontFavoriteMapItemAsync(UserFontFavoriteMapItem userFontFavoriteMapItem, RemoveUserFontFavoriteMapItemHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = RemoveUserFontFavoriteMapItem(userFontFavoriteMapItem);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // Only a result of exactly UserFontFavoriteMapItem is delivered; anything else
                // ends the operation without a callback.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontFavoriteMapItem))
                {
                    handler(e.Result as UserFontFavoriteMapItem);
                }
            };
            worker.RunWorkerAsync();
        }
        #endregion

        #region ------ 修改用户收藏数据序号 ------
        /// <summary>
        /// Sends the item under the "SetUserFontFavoriteUserOrdinal" operation name. Whatever
        /// ordinal the item carries is sent as-is, with no check here.
        /// </summary>
        private static UserFontFavoriteMapItem SetUserFontFavoriteUserOrdinal(UserFontFavoriteMapItem userFontFavoriteMapItem)
        {
            try
            {
                UserFontFavoriteMapItem map = BaseClient.CallWebApi<UserFontFavoriteMapItem>(userFontFavoriteMapItem, Config.FontFavoriteManagerApiUrl, "SetUserFontFavoriteUserOrdinal", Config.AppKey);
                return map;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // The failure path matches the other favorite operations: log to the console, then
                // return an item built from true and the message.
                return new UserFontFavoriteMapItem(true, ex.Message);
            }
        }

        public delegate void SetUserFontFavoriteUserOrdinalHandler(UserFontFavoriteMapItem userFontFavoriteMapItem);

        /// <summary>
        /// The handler fires on the context that called this method, not on the worker thread.
        /// </summary>
        public static void SetUserFontFavoriteUserOrdinalAsync(UserFontFavoriteMapItem userFontFavoriteMapItem, SetUserFontFavoriteUserOrdinalHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = SetUserFontFavoriteUserOrdinal(userFontFavoriteMapItem);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontFavoriteMapItem))
                {
                    handler(e.Result as UserFontFavoriteMapItem);
                }
            };
            worker.RunWorkerAsync();
        }
        #endregion
    }
}
