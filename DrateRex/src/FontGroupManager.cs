/*
 * Sends seven operations on a user's font groups to one group endpoint: get, set, add, remove and
 * rename a group mapping, plus add or remove a font list within a group. Each is named by a string
 * passed to BaseClient.CallWebApi with the app key. Every operation has a blocking method and an
 * async wrapper that runs it on a new BackgroundWorker and delivers the result to a
 * caller-supplied delegate when the worker completes. UserFontGroupMapItem is used for every
 * request and reply. On an exception, the blocking method logs it to the console and returns a new
 * item built from true and the exception message. The handler therefore also sees failures,
 * provided it is non-null.
 */
using System;
using System.ComponentModel;
using syneTia;
using IxleTia;

namespace DrateRex
{
    public class FontGroupManager : BaseClient
    {
        #region ------ 获取用户分组映射数据 ------
        /// <summary>
        /// Internal rather than private, so code elsewhere in the assembly can call it directly and
        /// block until the reply arrives. The other six blocking methods are reachable only through
        /// their async wrappers.
        /// </summary>
        internal static UserFontGroupMapItem GetUserFontGroupMapItem(UserFontGroupMapItem userFontGroupMapItem)
        {
            try
            {
                // The URL and app key are the same for all seven operations. The operation-name
                // string is the only per-call difference.
                UserFontGroupMapItem map = BaseClient.CallWebApi<UserFontGroupMapItem>(userFontGroupMapItem, Config.FontGroupManagerApiUrl, "GetUserFontGroupMapItem", Config.AppKey);
                return map;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // A failure yields a locally built UserFontGroupMapItem from true and ex.Message,
                // never null, so callers of this internal method need no null check after an
                // exception.
                return new UserFontGroupMapItem(true, ex.Message);
            }
        }

        /// <summary>
        /// Each operation declares its own delegate type with an identical signature. Async methods
        /// accept only their matching type, but a lambda or method group converts to any of them.
        /// </summary>
        public delegate void GetUserFontGroupMapItemHandler(UserFontGroupMapItem userFontGroupMapItem);

        /// <summary>
        /// Returns before any network work happens. The result is observable only through the
        /// handler.
        /// </summary>
        public static void GetUserFontGroupMapItemAsync(UserFontGroupMapItem userFontGroupMapItem, GetUserFontGroupMapItemHandler handler)
        {
            var worker = new BackgroundWorker();
            // DoWork runs on a thread-pool thread. The captured userFontGroupMapItem is the
            // caller's own object, not a snapshot, so edits made before this runs are sent.
            worker.DoWork += (sender, e) =>
            {
                e.Result = GetUserFontGroupMapItem(userFontGroupMapItem);
            };
            // RunWorkerCompleted is raised on the synchronization context present when
            // RunWorkerAsync was called. On a UI thread, the handler can safely update controls.
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // Three checks guard the callback: a handler exists, the result is non-null, and
                // its runtime type is exactly UserFontGroupMapItem. Example: if the call throws,
                // the catch returns new UserFontGroupMapItem(true, message), which passes all
                // three, so the handler sees the failure item.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontGroupMapItem))
                {
                    handler(e.Result as UserFontGroupMapItem);
                }
            };
            worker.RunWorkerAsync();
        }
        #endregion

        #region ------ 设置用户分组映射数据 ------
        /// <summary>
        /// Set uses the same endpoint and types as get, with the operation name
        /// "SetUserFontGroupMapItem".
        /// </summary>
        private static UserFontGroupMapItem SetUserFontGroupMapItem(UserFontGroupMapItem userFontGroupMapItem)
        {
            try
            {
                UserFontGroupMapItem map = BaseClient.CallWebApi<UserFontGroupMapItem>(userFontGroupMapItem, Config.FontGroupManagerApiUrl, "SetUserFontGroupMapItem", Config.AppKey);
                return map;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserFontGroupMapItem(true, ex.Message);
            }
        }

        public delegate void SetUserFontGroupMapItemHandler(UserFontGroupMapItem userFontGroupMapItem);

        public static void SetUserFontGroupMapItemAsync(UserFontGroupMapItem userFontGroupMapItem, SetUserFontGroupMapItemHandler handler)
        {
            // A fresh worker per call means concurrent group operations run in parallel, and their
            // handlers may fire in any order.
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = SetUserFontGroupMapItem(userFontGroupMapItem);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontGroupMapItem))
                {
                    handler(e.Result as UserFontGroupMapItem);
                }
            };
            worker.RunWorkerAsync();
        }
        #endregion

        #region ------ 添加用户分组映射数据 ------
        /// <summary>
        /// Add follows the shared pattern: one CallWebApi request, then on an exception a console
        /// log and a failure item.
        /// </summary>
        private static UserFontGroupMapItem AddUserFontGroupMapItem(UserFontGroupMapItem userFontGroupMapItem)
        {
            try
            {
                UserFontGroupMapItem map = BaseClient.CallWebApi<UserFontGroupMapItem>(userFontGroupMapItem, Config.FontGroupManagerApiUrl, "AddUserFontGroupMapItem", Config.AppKey);
                return map;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserFontGroupMapItem(true, ex.Message);
            }
        }

        public delegate void AddUserFontGroupMapItemHandler(UserFontGroupMapItem userFontGroupMapItem);

        public static void AddUserFontGroupMapItemAsync(UserFontGroupMapItem userFontGroupMapItem, AddUserFontGroupMapItemHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = AddUserFontGroupMapItem(userFontGroupMapItem);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontGroupMapItem))
                {
                    handler(e.Result as UserFontGroupMapItem);
                }
            };
            // No worker reference is kept, so the request cannot be cancelled or queried after
            // this point.
            worker.RunWorkerAsync();
        }
        #endregion

        #region ------ 移除用户分组映射数据 ------
        /// <summary>
        /// Remove differs from add only in the operation name sent.
        /// </summary>
        private static UserFontGroupMapItem RemoveUserFontGroupMapItem(UserFontGroupMapItem userFontGroupMapItem)
        {
            try
            {
                UserFontGroupMapItem map = BaseClient.CallWebApi<UserFontGroupMapItem>(userFontGroupMapItem, Config.FontGroupManagerApiUrl, "RemoveUserFontGroupMapItem", Config.AppKey);
                return map;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserFontGroupMapItem(true, ex.Message);
            }
        }

        public delegate void RemoveUserFontGroupMapItemHandler(UserFontGroupMapItem userFontGroupMapItem);

        public static void RemoveUserFontGroupMapItemAsync(UserFontGroupMapItem userFontGroupMapItem, RemoveUserFontGroupMapItemHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = RemoveUserFontGroupMapItem(userFontGroupMapItem);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // A subclass of UserFontGroupMapItem would fail the GetType comparison and never
                // reach the handler.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontGroupMapItem))
                {
                    handler(e.Result as UserFontGroupMapItem);
                }
            };
            worker.RunWorkerAsync();
        }
        #endregion
        
        #region ------ 重命名用户分组映射数据 ------
        /// <summary>
        /// Whatever name the item carries is sent as-is; nothing here validates it before sending.
        /// </summary>
        private static UserFontGroupMapItem RenameUserFontGroupMapItem(UserFontGroupMapItem userFontGroupMapItem)
        {
            try
            {
                // Operation name "RenameUserFontGroupMapItem"; the reply is typed as the same map
                // item.
                UserFontGroupMapItem map = BaseClient.CallWebApi<UserFontGroupMapItem>(userFontGroupMapItem, Config.FontGroupManagerApiUrl, "RenameUserFontGroupMapItem", Config.AppKey);
                return map;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // Console is the only place the exception is recorded. The handler sees just the
                // message passed to the constructor.
                return new UserFontGroupMapItem(true, ex.Message);
            }
        }

        public delegate void RenameUserFontGroupMapItemHandler(UserFontGroupMapItem userFontGroupMapItem);

        public static void RenameUserFontGroupMapItemAsync(UserFontGroupMapItem userFontGroupMapItem, RenameUserFontGroupMapItemHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = RenameUserFontGroupMapItem(userFontGroupMapItem);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontGroupMapItem))
                {
                    handler(e.Result as UserFontGroupMapItem);
                }
            };
            worker.RunWorkerAsync();
        }
        #endregion

        #region ------ 添加一个用户分组的字体集 ------
        /// <summary>
        /// Adds a font list to a group through the same map item type. Which fields the server
        /// reads is not decided here.
        /// </summary>
        private static UserFontGroupMapItem AddUserFontGroupFontList(UserFontGroupMapItem userFontGroupMapItem)
        {
            try
            {
                // Both this and RemoveUserFontGroupFontList use the group endpoint, distinguished
                // only by operation name.
                UserFontGroupMapItem map = BaseClient.CallWebApi<UserFontGroupMapItem>(userFontGroupMapItem, Config.FontGroupManagerApiUrl, "AddUserFontGroupFontList", Config.AppKey);
                return map;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserFontGroupMapItem(true, ex.Message);
            }
        }

        public delegate void AddUserFontGroupFontListHandler(UserFontGroupMapItem userFontGroupMapItem);

        /// <summary>
        /// As with the other wrappers, a null handler still lets the request run and discards the
        /// reply.
        /// </summary>
        public static void AddUserFontGroupFontListAsync(UserFontGroupMapItem userFontGroupMapItem, AddUserFontGroupFontListHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = AddUserFontGroupFontList(userFontGroupMapItem);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontGroupMapItem))
                {
                    handler(e.Result as UserFontGroupMapItem);
                }
            };
            worker.RunWorkerAsync();
        }
        #endregion

        #region ------ 移除一个用户分组的字体集 ------
        /// <summary>
        /// Mirror of AddUserFontGroupFontList under the operation name
        /// "RemoveUserFontGroupFontList".
        /// </summary>
        private static UserFontGroupMapItem RemoveUserFontGroupFontList(UserFontGroupMapItem userFontGroupMapItem)
        {
            try
            {
                UserFontGroupMapItem map = BaseClient.CallWebApi<UserFontGroupMapItem>(userFontGroupMapItem, Config.FontGroupManagerApiUrl, "RemoveUserFontGroupFontList", Config.AppKey);
                return map;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserFontGroupMapItem(true, ex.Message);
            }
        }

        public delegate void RemoveUserFontGroupFontListHandler(UserFontGroupMapItem userFontGroupMapItem);

        /// <summary>
        /// Issuing this while an add for the same group is still running starts a second
        /// independent worker, and the two requests may finish in either order.
        /// </summary>
        public static void RemoveUserFontGroupFontListAsync(UserFontGroupMapItem userFontGroupMapItem, RemoveUserFontGroupFontListHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = RemoveUserFontGroupFontList(userFontGroupMapItem);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // Exact-type and null checks decide delivery. Because the blocking method always
                // returns a UserFontGroupMapItem, on success or through its catch block, the
                // handler is reached on both paths.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontGroupMapItem))
                {
                    handler(e.Result as UserFontGroupMapItem);
                }
            };
            worker.RunWorkerAsync();
        }
        #endregion
    }
}
