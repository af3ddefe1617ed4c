/*
 * Adds and removes font activation records on the enterprise service. Each operation is a private
 * method that posts the given EsFontActivateItem with signed common parameters to its EsConfig
 * URL, plus an Async wrapper that runs it on a BackgroundWorker and hands the reply to the
 * caller's delegate. Both use the same item type for request and reply. An error reply is an
 * EsFontActivateItem built from true and the exception message.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using IxleTia.Enterprise;
using syneTia;

namespace DrateRex.EnterpriseManager
{
    /// <summary>
    /// 字体激活管理
    /// </summary>
    public class EsFontActivateManager:BaseClient
    {
        /// <summary>
        /// 企业字体激活记录入库
        /// </summary>
        /// <param name="esFontActivateItem"></param>
        /// <returns></returns>
        private static EsFontActivateItem EsAddEsFontActivate(EsFontActivateItem esFontActivateItem)
        {
            try
            {
                // The common-parameter model is built fresh per request, so each request carries
                // its own timestamp and a signature over the literal "AddEsFontActivate".
                return CallEsWebApi<EsFontActivateItem>(esFontActivateItem, EsConfig.EsAddEsFontActivateApiUrl,
                    new EsCommonParamModel
                    {
                        PlatformId = "0",
                        ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly()),
                        Appid = EsConfig.Appid,
                        Timestamp = EsConfig.GetTimeStamp(),
                        Sign = EsConfig.GenerateSign("AddEsFontActivate"),
                        DiskSn = Machine.GetDiskVolumeSerialNumber("")
                    });
            }
            catch (Exception ex)
            {
                // Exceptions are not logged here; the message is kept only in the returned item.
                return new EsFontActivateItem(true, ex.Message);
            }
        }
        public delegate void EsAddEsFontActivateHandler(EsFontActivateItem esFontActivateItem);
        public static void EsAddEsFontActivateAsync(EsFontActivateItem esFontActivateItem, EsAddEsFontActivateHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => { e.Result = EsAddEsFontActivate(esFontActivateItem); };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null)
                {
                    if (e.Result != null)
                    {
                        // Exact type match: a null reply, or any other runtime type, skips the
                        // handler without notice.
                        if (e.Result.GetType() == typeof(EsFontActivateItem))
                        {
                            handler(e.Result as EsFontActivateItem);
                        }
                    }
                }
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// 移除字体激活记录
        /// </summary>
        /// <param name="esFontActivateItem"></param>
        /// <returns></returns>
        private static EsFontActivateItem EsRemoveFontActivate(EsFontActivateItem esFontActivateItem)
        {
            try
            {
                // Same parameters as the add call except for the URL and the signed literal
                // "RemoveEsFontActivate"; if the URL and the literal did not match, the request
                // would carry a signature for a different operation.
                return CallEsWebApi<EsFontActivateItem>(esFontActivateItem, EsConfig.EsRemoveEsFontActivateApiUrl,
                    new EsCommonParamModel
                    {
                        PlatformId = "0",
                        ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly()),
                        Appid = EsConfig.Appid,
                        Timestamp = EsConfig.GetTimeStamp(),
                        Sign = EsConfig.GenerateSign("RemoveEsFontActivate"),
                        DiskSn = Machine.GetDiskVolumeSerialNumber("")
                    });
            }
            catch (Exception ex)
            {
                return new EsFontActivateItem(true, ex.Message);
            }
        }
        public delegate void EsRemoveFontActivateHandler(EsFontActivateItem esFontActivateItem);
        /// <summary>
        /// Returns at once; because each call uses its own worker and nothing orders them, a
        /// removal may complete before or after an add issued earlier.
        /// </summary>
        public static void EsRemoveFontActivateAsync(EsFontActivateItem esFontActivateItem, EsRemoveFontActivateHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => { e.Result = EsRemoveFontActivate(esFontActivateItem); };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null)
                {
                    if (e.Result != null)
                    {
                        if (e.Result.GetType() == typeof(EsFontActivateItem))
                        {
                            handler(e.Result as EsFontActivateItem);
                        }
                    }
                }
            };
            worker.RunWorkerAsync();
        }
    }
}
