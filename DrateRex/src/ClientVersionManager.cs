/*
 * Inserts, updates and queries client version records through the inherited CallWebApi; all four
 * operations share one configured URL and AppKey and differ only in the operation name string.
 * Each operation is a private synchronous method that catches every exception, paired with a
 * public Async wrapper that runs it on a BackgroundWorker and calls the handler from
 * RunWorkerCompleted. Insert and update default their handler to null, so they can be fired
 * without a callback, while the latest-version and history queries take the handler as a required
 * argument. The history query is the one instance method, so it needs a ClientVersionManager
 * object; the rest are static.
 */
using System;
using System.ComponentModel;
using IxleTia;
using syneTia;

namespace DrateRex
{
    /// <summary>
    /// 客户端版本管理类
    /// </summary>
    public class ClientVersionManager : BaseClient
    {
        /// <summary>
        /// 表示插入客户端版本信息处理程序
        /// </summary>
        /// <param name="clientVersionItem">客户端版本信息</param>
        public delegate void InsertClientVersionItemHandler(ClientVersionItem clientVersionItem);

        /// <summary>
        /// 插入客户端版本信息
        /// </summary>
        /// <param name="clientVersionItem">客户端版本信息</param>
        /// <returns>客户端版本信息</returns>
        private static ClientVersionItem InsertClientVersionItem(ClientVersionItem clientVersionItem)
        {
            try
            {
                // The item is sent as the payload and "InsertClientVersionItem" names the
                // operation; whatever the service returns is passed back as is.
                return CallWebApi<ClientVersionItem>(clientVersionItem, Config.ClientVersionManagerApiUrl, "InsertClientVersionItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // A failure yields a new version item built with true and the exception message,
                // rather than the caller's input item.
                return new ClientVersionItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 插入客户端版本信息
        /// </summary>
        /// <param name="clientVersionItem">客户端版本信息</param>
        /// <param name="handler">插入客户端版本信息处理程序</param>
        public static void InsertClientVersionItemAsync(ClientVersionItem clientVersionItem, InsertClientVersionItemHandler handler = null)
        {
            var worker = new BackgroundWorker();
            // DoWork runs on a thread-pool thread; because InsertClientVersionItem catches its own
            // exceptions, e.Result is set on every path.
            worker.DoWork += (sender, e) => { e.Result = InsertClientVersionItem(clientVersionItem); };

            worker.RunWorkerCompleted += (sender, e) =>
            {
                // With the default null handler the worker still sends the insert, and its result
                // is simply discarded.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(ClientVersionItem))
                {
                    handler(e.Result as ClientVersionItem);
                }
            };

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// 表示更新客户端版本信息处理程序
        /// </summary>
        /// <param name="clientVersionItem">客户端版本信息</param>
        public delegate void UpdateClientVersionItemHandler(ClientVersionItem clientVersionItem);

        /// <summary>
        /// 更新客户端版本信息
        /// </summary>
        /// <param name="clientVersionItem">客户端版本信息</param>
        /// <returns>客户端版本信息</returns>
        private static ClientVersionItem UpdateClientVersionItem(ClientVersionItem clientVersionItem)
        {
            try
            {
                // Same URL and AppKey as the insert; only the operation name
                // "UpdateClientVersionItem" changes.
                return CallWebApi<ClientVersionItem>(clientVersionItem, Config.ClientVersionManagerApiUrl, "UpdateClientVersionItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new ClientVersionItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 更新客户端版本信息
        /// </summary>
        /// <param name="clientVersionItem">客户端版本信息</param>
        /// <param name="handler">更新客户端版本信息处理程序</param>
        public static void UpdateClientVersionItemAsync(ClientVersionItem clientVersionItem, UpdateClientVersionItemHandler handler = null)
        {
            var worker = new BackgroundWorker();
            // Update follows the same worker pattern as insert, including the optional handler.
            worker.DoWork += (sender, e) => { e.Result = UpdateClientVersionItem(clientVersionItem); };

            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(ClientVersionItem))
                {
                    handler(e.Result as ClientVersionItem);
                }
            };

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// 表示获取最新客户端版本信息处理程序
        /// </summary>
        /// <param name="clientVersionItem">客户端版本信息</param>
        public delegate void GetLatestClientVersionItemHandler(ClientVersionItem clientVersionItem);

        /// <summary>
        /// 获取最新客户端版本信息
        /// </summary>
        /// <param name="clientVersionItem">客户端版本信息</param>
        /// <returns>客户端版本信息</returns>
        private static ClientVersionItem GetLatestClientVersionItem(ClientVersionItem clientVersionItem)
        {
            try
            {
                // The caller's item is sent as the query input, and the returned item becomes the
                // result in its place.
                return CallWebApi<ClientVersionItem>(clientVersionItem, Config.ClientVersionManagerApiUrl, "GetLatestClientVersionItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new ClientVersionItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 获取最新客户端版本信息
        /// </summary>
        /// <param name="clientVersionItem">客户端版本信息</param>
        /// <param name="handler">获取最新客户端处理程序</param>
        public static void GetLatestClientVersionItemAsync(ClientVersionItem clientVersionItem, GetLatestClientVersionItemHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = GetLatestClientVersionItem(clientVersionItem);
            };

            worker.RunWorkerCompleted += (sender, e) =>
            {
                // Exact type check: only a non-null ClientVersionItem reaches the handler.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(ClientVersionItem))
                {
                    handler(e.Result as ClientVersionItem);
                }
            };

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// 表示获取历史客户端版本信息处理程序
        /// </summary>
        /// <param name="clientVersionList">历史客户端版本列表</param>
        public delegate void GetHistoryClientVersionListHandler(ClientVersionList clientVersionList);

        /// <summary>
        /// 获取历史客户端版本列表
        /// </summary>
        /// <param name="clientVersionItem">客户端版本信息</param>
        /// <returns>历史客户端版本列表</returns>
        private static ClientVersionList GetHistoryClientVersionList(ClientVersionItem clientVersionItem)
        {
            try
            {
                // Unlike the other three calls, this one requests a ClientVersionList result type
                // instead of ClientVersionItem.
                return CallWebApi<ClientVersionList>(clientVersionItem, Config.ClientVersionManagerApiUrl, "GetHistoryClientVersionList", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // On failure an empty ClientVersionList is returned with no error message, and the
                // handler receives it like any other result.
                return new ClientVersionList();
            }
        }

        /// <summary>
        /// 获取历史客户端版本列表
        /// </summary>
        /// <param name="clientVersionItem">客户端版本信息</param>
        /// <param name="handler">获取历史客户端版本列表处理器</param>
        public void GetHistoryClientVersionListAsync(ClientVersionItem clientVersionItem, GetHistoryClientVersionListHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => { e.Result = GetHistoryClientVersionList(clientVersionItem); };

            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(ClientVersionList))
                {
                    handler(e.Result as ClientVersionList);
                }
            };

            worker.RunWorkerAsync();
        }
    }
}
