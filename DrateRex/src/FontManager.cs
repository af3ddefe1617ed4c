/*
 * Uploads font files and runs other font-library calls against remote services, with
 * BackgroundWorker wrappers that report results through delegates. Uploads go through CallService
 * at Config.FontManagerUrl with the item serialized to a string plus its raw FileBuffer, and they
 * do not catch errors themselves. SetSystemList and GetShareQrCode go through the web API helpers
 * and convert any exception into an error item. UploadPrivateFontAsync is an instance method, so
 * it needs a FontManager object; the other methods are static.
 */
using System;
using System.ComponentModel;
using IxleTia;

namespace DrateRex
{
    /// <summary>
    /// 字库管理类
    /// </summary>
    public class FontManager : syneTia.BaseClient
    {
        ///<summary>
        /// 上传字库
        /// </summary>
        public static FontUploadItem UploadPrivateFont(FontUploadItem fontUploadItem)
        {
            // Checked before serializing, so a null item fails at once with ArgumentNullException
            // rather than later inside the serializer or at fontUploadItem.FileBuffer.
            if (fontUploadItem == null) throw new ArgumentNullException("fontUploadItem");

            string fontUploadItemJson = syneTia.MyJsonConverter.SerializeObjectNullDefaultIgnore(fontUploadItem);

            // The file bytes travel as a second argument beside the serialized item, in a fixed
            // order: serialized string first, buffer second.
            return CallService<FontUploadItem>(new object[] { fontUploadItemJson, fontUploadItem.FileBuffer }, Config.FontManagerUrl, "UploadPrivateFont");
        }

        public delegate void UploadPrivateFontHandler(FontUploadItem fontUploadItem);
        public void UploadPrivateFontAsync(FontUploadItem fontUploadItem, FontManager.UploadPrivateFontHandler uploadPrivateFontHandler)
        {
            BackgroundWorker uploadPrivateFontWorker = new BackgroundWorker();

            uploadPrivateFontWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = UploadPrivateFont(fontUploadItem);
            };

            uploadPrivateFontWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                // UploadPrivateFont does not catch, so a service failure or the null-argument
                // exception arrives here as e.Error. It must be checked first, because reading
                // e.Result when e.Error is set throws. Example: an exception with message
                // "timeout" reaches the handler as new FontUploadItem(true, "timeout").
                var result = e.Error != null ? new FontUploadItem(true, e.Error.Message) : e.Result;
                if (uploadPrivateFontHandler == null || result == null || result.GetType() != typeof(FontUploadItem))
                    return;

                uploadPrivateFontHandler(result as FontUploadItem);
            };
            uploadPrivateFontWorker.RunWorkerAsync();
        }

        private static UserItem SetSystemList(UserItem userItem)
        {
            try
            {
                // Posts the user item to the "SetSystemList" operation. A failure comes back as a
                // UserItem built from true and the exception message.
                return CallWebApi<UserItem>(userItem, Config.FontManagerApiUrl, "SetSystemList", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }

        public delegate void SetSystemListHandler(UserItem userItem);
        public static void SetSystemListAsync(UserItem userItem, SetSystemListHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = SetSystemList(userItem);
            };

            worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                    return;

                handler(e.Result as UserItem);
            };
            worker.RunWorkerAsync();
        }

        ///<summary>
        /// 上传字库
        /// </summary>
        public static FontUploadItem UploadPersonalFont(FontUploadItem fontUploadItem)
        {
            // Same null check and upload as UploadPrivateFont, but to the "UploadPersonalFont"
            // operation. It has no async wrapper, and service exceptions propagate to the caller.
            if (fontUploadItem == null) throw new ArgumentNullException("fontUploadItem");

            string fontUploadItemJson = syneTia.MyJsonConverter.SerializeObjectNullDefaultIgnore(fontUploadItem);

            return CallService<FontUploadItem>(new object[] { fontUploadItemJson, fontUploadItem.FileBuffer }, Config.FontManagerUrl, "UploadPersonalFont");
        }

        /// <summary>
        /// 获取自定义文字二维码
        /// </summary>
        /// <returns></returns>
        private static QrCodeItem GetShareQrCode(QrCodeItem qrCodeItem)
        {
            try
            {
                // Uses CallRestFulWebApi with a dedicated URL and no operation name, unlike the
                // CallWebApi calls that share one URL and select the operation by name.
                return CallRestFulWebApi<QrCodeItem>(qrCodeItem, Config.FontManager_GetShareQrCodeApiUrl, Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // The error item reuses the ExceptionCode of the request item, so qrCodeItem is
                // read again inside the catch.
                return new QrCodeItem(qrCodeItem.ExceptionCode, ex.Message);
            }
        }

        public delegate void GetShareQrCodeHandler(QrCodeItem qrCodeItem);
        /// <summary>
        /// Runs GetShareQrCode on a worker thread and passes the result to the handler only if its
        /// type is exactly QrCodeItem.
        /// </summary>
        public static void GetShareQrCodeAsync(QrCodeItem qrCodeItem, FontManager.GetShareQrCodeHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = GetShareQrCode(qrCodeItem);
            };

            worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(QrCodeItem))
                    return;

                handler(e.Result as QrCodeItem);
            };
            worker.RunWorkerAsync();
        }
    }
}
