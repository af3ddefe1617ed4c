/*
 * Fetches a font authorization range list from a web API on a background thread and hands it to a
 * callback. The async method runs the private fetch on a BackgroundWorker. That fetch builds the
 * shared request parameters and posts them with the caller's item. Any exception is turned into a
 * result object instead of escaping, so the worker hands back a result unless the completion check
 * drops it.
 */
using IxleTia.Enterprise;
using syneTia;
using System;
using System.Reflection;

namespace DrateRex.EnterpriseManager
{
    public class EsDictionaryManager : BaseClient
    {
        private static EsFontAuthRangeList GetEsFontAuthRangeList(EsFontAuthRangeItem esFontAuthRangeItem)
        {
            try
            {
                // Timestamp and sign are made fresh on each call, and the sign is generated from
                // the operation name passed in.
                var commonParam = new EsCommonParamModel()
                {
                    Appid = EsConfig.Appid,
                    Timestamp = EsConfig.GetTimeStamp(),
                    Sign = EsConfig.GenerateSign("EsFontAuthRangeList"),
                    PlatformId = "0",
                    ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly()),
                    DiskSn = Machine.GetDiskVolumeSerialNumber()
                };
                return CallEsWebApi<EsFontAuthRangeList>(esFontAuthRangeItem, EsConfig.EsFontAuthRangeListApiUrl, commonParam);
            }
            catch (Exception ex)
            {
                // On failure the caller gets an EsFontAuthRangeList built from true and the
                // exception message, in place of a thrown exception.
                return new EsFontAuthRangeList(true, ex.Message);
            }
        }

        public delegate void EsFontAuthRangeListHandler(EsFontAuthRangeList esFontAuthRangeList);

        public static void GetEsFontAuthRangeListAsync(EsFontAuthRangeItem esFontAuthRangeItem, EsFontAuthRangeListHandler handler)
        {
            System.ComponentModel.BackgroundWorker backgroundWorker = new System.ComponentModel.BackgroundWorker();

            backgroundWorker.DoWork += (sender, e) =>
            {
                e.Result = GetEsFontAuthRangeList(esFontAuthRangeItem);
            };

            backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                // The request still runs when handler is null, but its result is then discarded;
                // the result must be exactly EsFontAuthRangeList, so a subclass instance would
                // also be skipped.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(EsFontAuthRangeList))
                    return;

                handler.Invoke(e.Result as EsFontAuthRangeList);
            };

            backgroundWorker.RunWorkerAsync();
        }
    }
}
