/*
 * Fetches a font collection list from a web API. A private blocking method does the call, and a
 * public method runs it on a BackgroundWorker and passes the result to a caller-supplied delegate.
 * If the call throws, the exception is written to the console and an empty list is returned in its
 * place.
 */
using System;
using System.ComponentModel;
using syneTia;
using IxleTia;

namespace DrateRex
{
    public class FontCollectionManager : BaseClient
    {
        #region ------ 根据条件获取字体集列表 ------
        private static FontCollectionList GetFontCollectionList(FontCollectionItem fontCollectionItem)
        {
            try
            {
                FontCollectionList fontCollections = BaseClient.CallWebApi<FontCollectionList>(fontCollectionItem, Config.FontCollectionManagerApiUrl, "GetFontCollectionList", Config.AppKey);
                return fontCollections;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // The fallback is a default-constructed list and carries no exception message. It
                // is non-null and of the exact expected type, so the completion check below still
                // lets the handler run after a failure.
                return new FontCollectionList();
            }
        }

        public delegate void GetFontCollectionListHandler(FontCollectionList fontCollectionList);

        /// <summary>
        /// Returns at once, before the request is made. The result arrives later through the
        /// handler, never as a return value.
        /// </summary>
        public static void GetFontCollectionListAsync(FontCollectionItem fontCollectionItem, GetFontCollectionListHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = GetFontCollectionList(fontCollectionItem);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // If handler is null, the request is still sent and its result is dropped.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(FontCollectionList))
                {
                    handler(e.Result as FontCollectionList);
                }
            };
            worker.RunWorkerAsync();
        }
        #endregion
    }
}
