/*
 * Fetches a recommended font item from Config.FontRecommendManagerApiUrl on a BackgroundWorker,
 * sending no request body, and passes the result to a delegate. Failures become a FontItem built
 * from true and the exception message, so the handler is still called with an item.
 */
using System;
using System.ComponentModel;
using IxleTia;

namespace DrateRex
{
    /// <summary>
    /// 今日推荐字体管理
    /// </summary>
    public class FontRecommendManager : syneTia.BaseClient
    {
        private static FontItem GetTodayRecommendFontItem()
        {
            try
            {
                return CallWebApi<FontItem>(null, Config.FontRecommendManagerApiUrl, "GetTodayRecommendFontItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new FontItem(true, ex.Message);
            }
        }

        public delegate void GetTodayRecommendFontItemHandler(FontItem fontItem);
        /// <summary>
        /// Each call starts its own worker. If handler is null, the request still runs but its
        /// result is thrown away.
        /// </summary>
        public static void GetTodayRecommendFontItemAsync(FontRecommendManager.GetTodayRecommendFontItemHandler handler)
        {
            BackgroundWorker getTodayRecommendFontItemWorker = new BackgroundWorker();

            getTodayRecommendFontItemWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = GetTodayRecommendFontItem();
            };

            getTodayRecommendFontItemWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(FontItem))
                    return;

                handler(e.Result as FontItem);
            };
            getTodayRecommendFontItemWorker.RunWorkerAsync();
        }
    }
}
