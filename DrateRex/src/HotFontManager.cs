/*
 * Fetches hot fonts from Config.HotFontManagerApiUrl on a BackgroundWorker, sending a FontItem as
 * the request, and passes the list to a delegate. Any exception during the call is logged and
 * replaced with a new FontList, so a failure reaches the handler as a list rather than as an
 * error.
 */
using System;
using System.ComponentModel;
using IxleTia;

namespace DrateRex
{
    /// <summary>
    /// 热门字体管理类
    /// </summary>
    public class HotFontManager : syneTia.BaseClient
    {
        /// <summary>
        /// 获取热门字体
        /// </summary>
        /// <returns></returns>
        private static FontList GetHotFontList(FontItem fontItem)
        {
            try
            {
                return CallWebApi<FontList>(fontItem, Config.HotFontManagerApiUrl, "GetHotFontList", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new FontList();
            }
        }

        public delegate void GetHotFontListHandler(FontList fontList);
        public static void GetHotFontListAsync(FontItem fontItem, HotFontManager.GetHotFontListHandler handler)
        {
            BackgroundWorker getHotFontListWorker = new BackgroundWorker();

            getHotFontListWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = GetHotFontList(fontItem);
            };

            getHotFontListWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                // A null result from CallWebApi, or any type other than exactly FontList, is
                // skipped without calling the handler.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(FontList))
                    return;

                handler(e.Result as FontList);
            };
            getHotFontListWorker.RunWorkerAsync();
        }
    }
}
