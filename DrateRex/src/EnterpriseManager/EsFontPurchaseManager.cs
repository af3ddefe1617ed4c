/*
 * Makes two web API calls, one that lists purchasable fonts and one that adds a font purchase
 * request, each with a callback-based async wrapper. Each private method builds a fresh
 * EsCommonParamModel and posts it with the caller's item through CallEsWebApi. If any exception
 * occurs, it returns a result object of the same type built from true and the exception message.
 * Each public async method runs its private method on a new BackgroundWorker and passes the result
 * to the handler on completion.
 */
using IxleTia.Enterprise;
using syneTia;
using System;
using System.Reflection;

namespace DrateRex.EnterpriseManager
{
    public class EsFontPurchaseManager : BaseClient
    {
        private static EsFontList EsPurchasableFontList(EsFontList esFontList)
        {
            try
            {
                // Only the sign's operation name and the target URL differ between the two calls
                // here; the other fields are filled the same way for each request.
                var commonParam = new EsCommonParamModel()
                {
                    Appid = EsConfig.Appid,
                    Timestamp = EsConfig.GetTimeStamp(),
                    Sign = EsConfig.GenerateSign("EsPurchasableFontList"),
                    PlatformId = "0",
                    ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly()),
                    DiskSn = Machine.GetDiskVolumeSerialNumber()
                };
                return CallEsWebApi<EsFontList>(esFontList, EsConfig.EsPurchasableFontListApiUrl, commonParam);
            }
            catch (Exception ex)
            {
                // Returning an EsFontList here instead of throwing keeps the BackgroundWorker from
                // finishing with an error, so the completion step receives a result.
                return new EsFontList(true, ex.Message);
            }
        }

        public delegate void EsPurchasableFontListHandler(EsFontList esFontList);

        public static void EsPurchasableFontListAsync(EsFontList esFontList, EsPurchasableFontListHandler handler)
        {
            System.ComponentModel.BackgroundWorker backgroundWorker = new System.ComponentModel.BackgroundWorker();

            backgroundWorker.DoWork += (sender, e) =>
            {
                e.Result = EsPurchasableFontList(esFontList);
            };

            backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                // The handler fires only for a non-null result whose runtime type is exactly
                // EsFontList; with a null handler the request is still sent.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(EsFontList))
                    return;

                handler.Invoke(e.Result as EsFontList);
            };

            // A new worker is created per call, so calls made back to back run independently and
            // their handlers may fire in either order.
            backgroundWorker.RunWorkerAsync();
        }
        private static EsFontPurchaseRequestItem EsAddEsFontPurchaseRequest(EsFontPurchaseRequestItem esFontPurchaseRequestItem)
        {
            try
            {
                // The sign is generated from "AddEsFontPurchaseRequest", and the target URL is
                // EsAddEsFontPurchaseRequestApiUrl.
                var commonParam = new EsCommonParamModel()
                {
                    Appid = EsConfig.Appid,
                    Timestamp = EsConfig.GetTimeStamp(),
                    Sign = EsConfig.GenerateSign("AddEsFontPurchaseRequest"),
                    PlatformId = "0",
                    ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly()),
                    DiskSn = Machine.GetDiskVolumeSerialNumber()
                };
                return CallEsWebApi<EsFontPurchaseRequestItem>(esFontPurchaseRequestItem, EsConfig.EsAddEsFontPurchaseRequestApiUrl, commonParam);
            }
            catch (Exception ex)
            {
                // The failure result has the same type as a success, so handlers receive both
                // outcomes through a single parameter.
                return new EsFontPurchaseRequestItem(true, ex.Message);
            }
        }

        public delegate void EsAddEsFontPurchaseRequestHandler(EsFontPurchaseRequestItem esFontPurchaseRequestItem);

        public static void EsAddEsFontPurchaseRequestAsync(EsFontPurchaseRequestItem esFontPurchaseRequestItem, EsAddEsFontPurchaseRequestHandler handler)
        {
            System.ComponentModel.BackgroundWorker backgroundWorker = new System.ComponentModel.BackgroundWorker();

            backgroundWorker.DoWork += (sender, e) =>
            {
                e.Result = EsAddEsFontPurchaseRequest(esFontPurchaseRequestItem);
            };

            backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                // The exact-type check matches the type that EsAddEsFontPurchaseRequest returns on
                // both success and failure, so a subclass instance would be skipped.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(EsFontPurchaseRequestItem))
                    return;

                handler.Invoke(e.Result as EsFontPurchaseRequestItem);
            };

            backgroundWorker.RunWorkerAsync();
        }
    }
}
