/*
 * Queries the newest font list from Config.NewlyFontManagerApiUrl, sending a FontItem as the
 * request. The call runs on a BackgroundWorker and the FontList goes to a delegate. Call errors
 * are logged to the console and replaced by a new FontList.
 */
using System;
using System.ComponentModel;
using IxleTia;

namespace DrateRex
{
    /// <summary>
    /// 最新字体管理类
    /// </summary>
    public class NewlyFontManager : syneTia.BaseClient
    {
        /// <summary>
        /// 获取最新字体列表
        /// </summary>
        /// <returns></returns>
        private static FontList GetNewlyFontList(FontItem fontItem)
        {
            try
            {
                return CallWebApi<FontList>(fontItem, Config.NewlyFontManagerApiUrl, "GetNewlyFontList", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new FontList();
            }
        }

        public delegate void GetNewlyFontListHandler(FontList fontList);
        /// <summary>
        /// Returns immediately. The anonymous handlers capture fontItem by reference, so changes
        /// the caller makes to it before the worker uses it can be seen by the request.
        /// </summary>
        public static void GetNewlyFontListAsync(FontItem fontItem, NewlyFontManager.GetNewlyFontListHandler handler)
        {
            BackgroundWorker getNewlyFontListWorker = new BackgroundWorker();

            getNewlyFontListWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = GetNewlyFontList(fontItem);
            };

            getNewlyFontListWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(FontList))
                    return;

                handler(e.Result as FontList);
            };
            getNewlyFontListWorker.RunWorkerAsync();
        }
    }
}
