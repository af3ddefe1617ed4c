/*
 * Fetches the font plans the enterprise is authorized to use. EsAuthFontList posts the given
 * EsFontList with signed common parameters to EsConfig.EsAuthFontListApiUrl, and
 * EsAuthFontListAsync runs it on a BackgroundWorker and passes the returned list to a delegate.
 * Request and reply share the EsFontList type, and an exception becomes an EsFontList built from
 * true and its message.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using IxleTia.Enterprise;
using syneTia;

namespace DrateRex.EnterpriseManager
{
    /// <summary>
    /// 字体方案管理
    /// </summary>
    public class EsFontAuthManager:BaseClient
    {
        /// <summary>
        /// 获取企业已授权的字体方案列表
        /// </summary>
        /// <param name="esFontList"></param>
        /// <returns></returns>
        private static EsFontList EsAuthFontList(EsFontList esFontList)
        {
            try
            {
                return CallEsWebApi<EsFontList>(esFontList, EsConfig.EsAuthFontListApiUrl,
                    new EsCommonParamModel
                    {
                        PlatformId = "0",
                        ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly()),
                        Appid = EsConfig.Appid,
                        Timestamp = EsConfig.GetTimeStamp(),
                        Sign = EsConfig.GenerateSign("EsAuthFontList"),
                        DiskSn = Machine.GetDiskVolumeSerialNumber("")
                    });
            }
            catch (Exception ex)
            {
                return new EsFontList(true, ex.Message);
            }
        }
        public delegate void EsFontListHandler(EsFontList esFontList);
        public static void EsAuthFontListAsync(EsFontList esFontList, EsFontListHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => { e.Result = EsAuthFontList(esFontList); };
            // Raised on the context captured at RunWorkerAsync; a null handler, a null reply or a
            // type that is not exactly EsFontList means no callback.
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null)
                {
                    if (e.Result != null)
                    {
                        if (e.Result.GetType() == typeof(EsFontList))
                        {
                            handler(e.Result as EsFontList);
                        }
                    }
                }
            };
            worker.RunWorkerAsync();
        }
    }
}
