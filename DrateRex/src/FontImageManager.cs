/*
 * Fetches font image items from a remote API in the background and passes each result to a
 * callback supplied by the caller. Each public ...Async method creates a new BackgroundWorker. Its
 * DoWork runs the matching private fetch off the calling thread, and its RunWorkerCompleted passes
 * the result to the handler. The two private fetches differ only in the operation name they send,
 * with Config.AppKey, to the same Config.FontImageManagerApiUrl. Both turn any exception into an
 * error item instead of throwing.
 */
using System;
using System.ComponentModel;
using IxleTia;

namespace DrateRex
{
    /// <summary>
    /// 字体图片管理类
    /// </summary>
    public class FontImageManager : syneTia.BaseClient
    {
        private static FontImageItem GetFontImageItem(FontImageItem fontImageItem)
        {
            // Exceptions are written to the console and turned into a FontImageItem built from
            // true and the message. A failed call therefore does not make the worker's DoWork
            // fail.
            try
            {
                return CallWebApi<FontImageItem>(fontImageItem, Config.FontImageManagerApiUrl, "GetFontImageItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new FontImageItem(true, ex.Message);
            }
        }

        public delegate void GetFontImageItemHandler(FontImageItem fontImageItem);
        /// <summary>
        /// Returns at once. The handler runs later, on the calling thread if that thread has a
        /// synchronization context (such as a UI thread), otherwise on a thread-pool thread.
        /// </summary>
        public static void GetFontImageItemAsync(FontImageItem fontImageItem, FontImageManager.GetFontImageItemHandler handler)
        {
            BackgroundWorker getFontImageItemWorker = new BackgroundWorker();

            getFontImageItemWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = GetFontImageItem(fontImageItem);
            };

            getFontImageItemWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                // The exact type test drops a result whose type is a subclass of FontImageItem. A
                // null handler means the item is still fetched but then discarded.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(FontImageItem))
                    return;

                handler(e.Result as FontImageItem);
            };
            getFontImageItemWorker.RunWorkerAsync();
        }

        private static FontImageItem GetPrivateFontImageItem(FontImageItem fontImageItem)
        {
            try
            {
                return CallWebApi<FontImageItem>(fontImageItem, Config.FontImageManagerApiUrl, "GetPrivateFontImageItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new FontImageItem(true, ex.Message);
            }
        }

        public delegate void GetPrivateFontImageItemHandler(FontImageItem fontImageItem);
        /// <summary>
        /// Same worker pattern as GetFontImageItemAsync, but it sends the "GetPrivateFontImageItem"
        /// operation. A new worker per call lets several requests run at once with no shared state.
        /// </summary>
        public static void GetPrivateFontImageItemAsync(FontImageItem fontImageItem, FontImageManager.GetPrivateFontImageItemHandler handler)
        {
            BackgroundWorker getFontImageItemWorker = new BackgroundWorker();

            getFontImageItemWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = GetPrivateFontImageItem(fontImageItem);
            };

            getFontImageItemWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(FontImageItem))
                    return;

                handler(e.Result as FontImageItem);
            };
            getFontImageItemWorker.RunWorkerAsync();
        }
    }
}
