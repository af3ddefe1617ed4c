/*
 * Task-based form of the hot font query. It uses an HttpClient supplied by the caller through
 * syneTia.BaseClient2 instead of a BackgroundWorker.
 */
using System;
using IxleTia;
using System.Net.Http;
using System.Threading.Tasks;

namespace DrateRex
{
    /// <summary>
    /// 热门字体管理类
    /// </summary>
    public class HotFontManager2 : syneTia.BaseClient2
    {
        /// <summary>
        /// 获取热门字体
        /// </summary>
        /// <returns></returns>
        public static async Task<FontList> GetHotFontListAsync(HttpClient httpClient, FontItem fontItem)
        {
            try
            {
                // ConfigureAwait(false) stops this method from resuming on the caller's
                // synchronization context. The caller's own await still resumes as it normally
                // would.
                FontList fontList = await CallWebApi<FontList>(httpClient, fontItem, Config.HotFontManagerApiUrl, "GetHotFontList", Config.AppKey).ConfigureAwait(false);
                return fontList;
            }
            catch (Exception ex)
            {
                // Every exception is logged and swallowed, so the returned task completes with a
                // new FontList instead of faulting.
                Console.WriteLine(ex);
                return new FontList();
            }
        }
    }
}
