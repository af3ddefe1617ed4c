/*
 * Logs an enterprise user in. EsUserLogin sends the given EsUserItem to
 * EsConfig.EsAuthUserLoginApiUrl along with a freshly built set of common parameters, and
 * EsUserLoginAsync runs it on a BackgroundWorker and passes the reply to the caller's delegate. An
 * exception becomes an EsUserItem built from true and its message, delivered through the same
 * callback.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using DrateRex.EnterpriseManager;
using IxleTia.Enterprise;
using syneTia;

namespace DrateRex.ESManager
{
    /// <summary>
    /// 企业Abo企业用户认证
    /// </summary>
    public class EsAuthManager:BaseClient
    {
        /// <summary>
        /// 企业用户登录
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        private static EsUserItem EsUserLogin(EsUserItem userItem)
        {
            try
            {
                // The common parameters are rebuilt on every call, so the timestamp, signature and
                // disk serial are current for each request; the signature covers the literal
                // "EsUserLogin".
                return CallEsWebApi<EsUserItem>(userItem, EsConfig.EsAuthUserLoginApiUrl,
                    new EsCommonParamModel
                    {
                        PlatformId = "0",
                        ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly()),
                        Appid = EsConfig.Appid,
                        Timestamp = EsConfig.GetTimeStamp(),
                        Sign = EsConfig.GenerateSign("EsUserLogin"),
                        DiskSn = Machine.GetDiskVolumeSerialNumber("")
                    });
            }
            catch (Exception ex)
            {
                return new EsUserItem(true, ex.Message);
            }
        }
        public delegate void EsUserLoginHandler(EsUserItem esUserItem);
        public static void EsUserLoginAsync(EsUserItem esUserItem, EsUserLoginHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => { e.Result = EsUserLogin(esUserItem); };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null)
                {
                    if (e.Result != null)
                    {
                        // A null reply, or one of another runtime type, never reaches the handler.
                        if (e.Result.GetType() == typeof(EsUserItem))
                        {
                            handler(e.Result as EsUserItem);
                        }
                    }
                }
            };
            worker.RunWorkerAsync();
        }
    }
}
