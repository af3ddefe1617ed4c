/*
 * Asks the enterprise service for the newest client version. EsGetLatestClientVersionItem posts
 * the given item with signed common parameters to EsConfig.EsLatestClientVersionApiUrl, and the
 * Async method runs that on a BackgroundWorker and passes the reply to a delegate. Every request
 * also carries the running version in ClientVersion.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using IxleTia.Enterprise;
using syneTia;

namespace DrateRex.EnterpriseManager
{
    /// <summary>
    /// 客户端版本管理
    /// </summary>
    public class EsClientVersionManager:BaseClient
    {
        /// <summary>
        /// 获取客户端最新版本
        /// </summary>
        /// <param name="esClientVersionItem"></param>
        /// <returns></returns>
        private static EsClientVersionItem EsGetLatestClientVersionItem(EsClientVersionItem esClientVersionItem)
        {
            try
            {
                // The signed method name is "LatestClientVersion"; ClientVersion comes from
                // Assembly.GetExecutingAssembly, which is the assembly containing this code and
                // not necessarily the host application.
                return CallEsWebApi<EsClientVersionItem>(esClientVersionItem, EsConfig.EsLatestClientVersionApiUrl,
                    new EsCommonParamModel
                    {
                        PlatformId = "0",
                        ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly()),
                        Appid = EsConfig.Appid,
                        Timestamp = EsConfig.GetTimeStamp(),
                        Sign = EsConfig.GenerateSign("LatestClientVersion"),
                        DiskSn = Machine.GetDiskVolumeSerialNumber("")
                    });
            }
            catch (Exception ex)
            {
                // Failures come back as an item built from true and the exception message, not as
                // an exception.
                return new EsClientVersionItem(true, ex.Message);
            }
        }
        public delegate void EsGetLatestClientVersionItemHandler(EsClientVersionItem esClientVersionItem);
        public static void EsGetLatestClientVersionItemAsync(EsClientVersionItem esClientVersionItem, EsGetLatestClientVersionItemHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => { e.Result = EsGetLatestClientVersionItem(esClientVersionItem); };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null)
                {
                    if (e.Result != null)
                    {
                        // Only an exact EsClientVersionItem reaches the handler; a null reply is
                        // silently dropped.
                        if (e.Result.GetType() == typeof(EsClientVersionItem))
                        {
                            handler(e.Result as EsClientVersionItem);
                        }
                    }
                }
            };
            worker.RunWorkerAsync();
        }
    }
}
