/*
 * Runs a font search against a web API on a background thread and delivers the resulting
 * EsFontList to a callback. The async wrapper starts a BackgroundWorker whose work step calls the
 * private search method. That method sends the search item with freshly built common parameters
 * and turns any exception into an EsFontList result. On completion, the handler is invoked only
 * for a result of the expected type.
 */
using IxleTia.Enterprise;
using syneTia;
using System;
using System.Reflection;

namespace DrateRex.EnterpriseManager
{
    public class EsFontSearchManager : BaseClient
    {
        private static EsFontList EsFontSearchList(EsFontSearchItem esFontSearchItem)
        {
            try
            {
                var commonParam = new EsCommonParamModel()
                {
                    Appid = EsConfig.Appid,
                    Timestamp = EsConfig.GetTimeStamp(),
                    Sign = EsConfig.GenerateSign("EsSearchFontList"),
                    PlatformId = "0",
                    ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly()),
                    DiskSn = Machine.GetDiskVolumeSerialNumber()
                };
                return CallEsWebApi<EsFontList>(esFontSearchItem, EsConfig.EsFontSearchListApiUrl, commonParam);
            }
            catch (Exception ex)
            {
                // Failures become an EsFontList built from true and the exception message, so
                // callers get a list object either way.
                return new EsFontList(true, ex.Message);
            }
        }

        public delegate void EsFontSearchListHandler(EsFontList esFontList);

        public static void EsFontSearchListAsync(EsFontSearchItem esFontSearchItem, EsFontSearchListHandler handler)
        {
            System.ComponentModel.BackgroundWorker backgroundWorker = new System.ComponentModel.BackgroundWorker();

            backgroundWorker.DoWork += (sender, e) =>
            {
                e.Result = EsFontSearchList(esFontSearchItem);
            };

            backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                // A null handler or a result whose type is not exactly EsFontList ends the
                // callback silently, and no error is reported to the caller.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(EsFontList))
                    return;

                handler.Invoke(e.Result as EsFontList);
            };

            backgroundWorker.RunWorkerAsync();
        }
    }
}
