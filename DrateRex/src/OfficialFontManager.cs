/*
 * Gets the official font list for a user from Config.OfficialFontManagerApiUrl. It can do this
 * synchronously through the internal method, or in the background through a BackgroundWorker
 * wrapper that reports to a delegate. Failures yield a new FontList.
 */
using System;
using System.ComponentModel;
using IxleTia;

namespace DrateRex
{
    /// <summary>
    /// 官方字体管理类
    /// </summary>
    public class OfficialFontManager : syneTia.BaseClient
    {
        /// <summary>
        /// 获取官方字体列表
        /// </summary>
        /// <returns></returns>
        internal static FontList GetOfficialFontList(UserItem userItem)
        {
            // Internal, so other code in this assembly can call it directly and wait for the list.
            // It blocks the calling thread for the whole request.
            try
            {
                return CallWebApi<FontList>(userItem, Config.OfficialFontManagerApiUrl, "GetOfficialFontList", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new FontList();
            }
        }

        public delegate void GetOfficialFontListHandler(FontList fontList);
        public static void GetOfficialFontListAsync(UserItem userItem, OfficialFontManager.GetOfficialFontListHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = GetOfficialFontList(userItem);
            };

            worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                // Only an exact FontList reaches the handler; a null handler or null result ends
                // the callback without effect.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(FontList))
                    return;

                handler(e.Result as FontList);
            };
            worker.RunWorkerAsync();
        }
    }
}
