/*
 * Fetches the client startup notice on a background thread and passes it to a handler once the
 * BackgroundWorker completes. The synchronous fetch calls the inherited CallWebApi with the
 * configured notice URL, the "GetClientStartupNoticeItem" operation name and the AppKey, and
 * converts any exception into a notice item built with true and the exception message.
 */
using System;
using System.ComponentModel;
using IxleTia;
using syneTia;

namespace DrateRex
{
    /// <summary>
    /// 客户端启动公告类
    /// </summary>
    public class ClientStartupNoticeManager : BaseClient
    {
        /// <summary>
        /// 表示获取客户端启动公告处理程序
        /// </summary>
        /// <param name="clientStartupNoticeItem">客户端启动公告</param>
        public delegate void GetClientStartupNoticeItemHandler(ClientStartupNoticeItem clientStartupNoticeItem);

        /// <summary>
        /// 获取客户端启动公告
        /// </summary>
        /// <returns>客户端启动公告</returns>
        private static ClientStartupNoticeItem GetClientStartupNoticeItem()
        {
            try
            {
                // The request needs no input, so null is sent as the payload.
                return CallWebApi<ClientStartupNoticeItem>(null, Config.ClientStartupNoticeManagerApiUrl, "GetClientStartupNoticeItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new ClientStartupNoticeItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 获取客户端启动公告
        /// </summary>
        /// <param name="handler">获取客户端启动公告处理程序</param>
        public static void GetClientStartupNoticeItemAsync(GetClientStartupNoticeItemHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = GetClientStartupNoticeItem();
            };

            worker.RunWorkerCompleted += (sender, e) =>
            {
                // Only an exact ClientStartupNoticeItem result reaches a non-null handler.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(ClientStartupNoticeItem))
                {
                    handler(e.Result as ClientStartupNoticeItem);
                }
            };

            worker.RunWorkerAsync();
        }
    }
}
