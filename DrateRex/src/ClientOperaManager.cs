/*
 * Submits a client operation record together with a common parameter model through the inherited
 * CallRestFulWebApi, either directly in the private method or on a BackgroundWorker through
 * AddClientOperaItemAsync. Failures are caught, logged to the console and turned into an operation
 * item built with true and the exception message, which the handler then receives like a normal
 * result.
 */
using System;
using System.ComponentModel;
using IxleTia;
using syneTia;

namespace DrateRex
{
    /// <summary>
    /// 客户端操作记录管理类
    /// </summary>
    public class ClientOperaManager : BaseClient
    {
        /// <summary>
        /// 表示添加客户端操作记录处理程序
        /// </summary>
        /// <param name="clientOperaItem">客户端操作记录</param>
        public delegate void AddClientOperaItemHandler(ClientOperaItem clientOperaItem);

        /// <summary>
        /// 添加客户端操作记录
        /// </summary>
        /// <param name="clientOperaItem">客户端操作记录</param>
        /// <param name="commonParamModel">公共参数模型</param>
        /// <returns>客户端操作记录</returns>
        private static ClientOperaItem AddClientOperaItem(ClientOperaItem clientOperaItem, CommonParamModel commonParamModel)
        {
            try
            {
                // Unlike the message calls, this one passes the common parameter model as a fourth
                // argument alongside the record, URL and AppKey.
                return CallRestFulWebApi<ClientOperaItem>(clientOperaItem, Config.ClientOperaManagerApiUrl, Config.AppKey, commonParamModel);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new ClientOperaItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 添加客户端操作记录
        /// </summary>
        /// <param name="clientOperaItem">客户端操作记录</param>
        /// <param name="commonParamModel">公共参数模型</param>
        /// <param name="handler">添加客户端操作记录处理程序</param>
        public static void AddClientOperaItemAsync(ClientOperaItem clientOperaItem, CommonParamModel commonParamModel, AddClientOperaItemHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = AddClientOperaItem(clientOperaItem, commonParamModel);
            };

            worker.RunWorkerCompleted += (sender, e) =>
            {
                // The handler is skipped when it is null or when the result is not exactly
                // ClientOperaItem.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(ClientOperaItem))
                {
                    handler(e.Result as ClientOperaItem);
                }
            };

            worker.RunWorkerAsync();
        }
    }
}
