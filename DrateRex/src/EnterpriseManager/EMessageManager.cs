/*
 * Fetches the enterprise notice list and records a read-log entry for a notice. Each is a private
 * synchronous call plus a BackgroundWorker wrapper that reports to a delegate the caller supplies.
 * Both go through CallEsWebApi with the EsConfig URL for that operation and a new
 * EsCommonParamModel. The model holds the app id, a millisecond timestamp, an MD5 signature, this
 * assembly's version and the disk serial. The two operations share no state.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using IxleTia.Enterprise;
using syneTia;

namespace DrateRex.EnterpriseManager
{
    /// <summary>
    /// 企业消息管理
    /// </summary>
    public class EMessageManager : BaseClient
    {
        /// <summary>
        /// 获取企业消息列表
        /// </summary>
        /// <param name="esMessageItem"></param>
        /// <returns></returns>
        private static EsMessageList EsMessageList(EsMessageItem esMessageItem)
        {
            try
            {
                // Unlike UserRegisterManager, exceptions here are not written to the console; the
                // message survives only in the returned EsMessageList.
                return CallEsWebApi<EsMessageList>(esMessageItem, EsConfig.EsMessageListApiUrl,
                    new EsCommonParamModel
                    {
                        PlatformId = "0",
                        ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly()),
                        Appid = EsConfig.Appid,
                        Timestamp = EsConfig.GetTimeStamp(),
                        Sign = EsConfig.GenerateSign("EsMessageList"),
                        DiskSn = Machine.GetDiskVolumeSerialNumber("")
                    });
            }
            catch (Exception ex)
            {
                // The error result has the same type as a real list, so the callback has to tell
                // them apart by inspecting the returned object itself.
                return new EsMessageList(true, ex.Message);
            }
        }
        public delegate void EsMessageListHandler(EsMessageList esMessageList);
        public static void EsMessageListAsync(EsMessageItem esMessageItem, EsMessageListHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => { e.Result = EsMessageList(esMessageItem); };
            // Raised on the context captured by RunWorkerAsync; with a null handler the list is
            // fetched and then discarded.
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null)
                {
                    if (e.Result != null)
                    {
                        if (e.Result.GetType() == typeof(EsMessageList))
                        {
                            handler(e.Result as EsMessageList);
                        }
                    }
                }
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// 添加企业消息日志
        /// </summary>
        /// <param name="esMessageLogItem"></param>
        /// <returns></returns>
        private static EsMessageLogItem EsAddEsMessageLog(EsMessageLogItem esMessageLogItem)
        {
            try
            {
                // Signed as "AddEsMessageLog" rather than with this method's C# name, so renaming
                // the method does not change the signature sent.
                return CallEsWebApi<EsMessageLogItem>(esMessageLogItem, EsConfig.EsAddEsMessageLogApiUrl,
                    new EsCommonParamModel
                    {
                        PlatformId = "0",
                        ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly()),
                        Appid = EsConfig.Appid,
                        Timestamp = EsConfig.GetTimeStamp(),
                        Sign = EsConfig.GenerateSign("AddEsMessageLog"),
                        DiskSn = Machine.GetDiskVolumeSerialNumber("")
                    });
            }
            catch (Exception ex)
            {
                return new EsMessageLogItem(true, ex.Message);
            }
        }
        public delegate void EsMessageLogItemHandler(EsMessageLogItem esMessageLogItem);
        /// <summary>
        /// Returns immediately; the handler fires at most once, and not at all when the reply is
        /// null or not exactly an EsMessageLogItem.
        /// </summary>
        public static void EsAddEsMessageLogAsync(EsMessageLogItem esMessageLogItem, EsMessageLogItemHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => { e.Result = EsAddEsMessageLog(esMessageLogItem); };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null)
                {
                    if (e.Result != null)
                    {
                        if (e.Result.GetType() == typeof(EsMessageLogItem))
                        {
                            handler(e.Result as EsMessageLogItem);
                        }
                    }
                }
            };
            worker.RunWorkerAsync();
        }
    }
}
