/*
 * Reads and edits font product data through Config.FontProductManagerApiUrl, selecting each
 * operation by name and sending Config.AppKey with every request. List queries (theme sets,
 * product tree, products per theme) return a newly constructed list on failure. Item operations
 * return a FontItem built from true and the exception message. Most calls are private and reached
 * through static ...Async methods, which run them on a new BackgroundWorker and pass exact-type
 * results to a delegate. CommitFontItem alone is public and synchronous, blocking its caller until
 * the service answers.
 */
using System;
using System.ComponentModel;
using IxleTia;

namespace DrateRex
{
    /// <summary>
    /// 字体产品管理类
    /// </summary>
    public class FontProductManager : syneTia.BaseClient
    {
        /// <summary>
        /// 获取字体特色主题集合
        /// </summary>
        /// <returns></returns>
        private static FontSetList GetFontSetList()
        {
            try
            {
                // No request body is sent (null), only the operation name and app key. On failure
                // the handler receives a default-constructed FontSetList with no exception text.
                return CallWebApi<FontSetList>(null, Config.FontProductManagerApiUrl, "GetFontSetList", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new FontSetList();
            }
        }

        public delegate void GetFontSetListHandler(FontSetList fontSetList);
        /// <summary>
        /// Returns nothing. Callers see the result only through the handler, and with a null
        /// handler the fetched list is discarded.
        /// </summary>
        public static void GetFontSetListAsync(FontProductManager.GetFontSetListHandler handler)
        {
            BackgroundWorker getFontSetListWorker = new BackgroundWorker();

            getFontSetListWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = GetFontSetList();
            };

            getFontSetListWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(FontSetList))
                    return;

                handler(e.Result as FontSetList);
            };
            getFontSetListWorker.RunWorkerAsync();
        }

        /// <summary>
        /// 获取字体产品树
        /// </summary>
        /// <returns></returns>
        private static FontList GetZalveraFontProductTree()
        {
            try
            {
                // Like GetFontSetList, takes no input and maps any failure to a new FontList
                // rather than throwing.
                return CallWebApi<FontList>(null, Config.FontProductManagerApiUrl, "GetZalveraFontProductTree", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new FontList();
            }
        }

        public delegate void GetZalveraFontProductTreeHandler(FontList fontList);
        public static void GetZalveraFontProductTreeAsync(FontProductManager.GetZalveraFontProductTreeHandler handler)
        {
            BackgroundWorker getFontProductListWorker = new BackgroundWorker();

            getFontProductListWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = GetZalveraFontProductTree();
            };

            getFontProductListWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                // The test is for exactly FontList, the same type that
                // GetFontProductListBySetAsync delivers.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(FontList))
                    return;

                handler(e.Result as FontList);
            };
            getFontProductListWorker.RunWorkerAsync();
        }

        /// <summary>
        /// 提交字体产品
        /// </summary>
        /// <returns></returns>
        public static FontItem CommitFontItem(FontItem fontItem)
        {
            try
            {
                // Unlike the private calls, this one runs on the caller's thread, so calling it
                // from a UI thread blocks that thread for the whole request.
                return CallWebApi<FontItem>(fontItem, Config.FontProductManagerApiUrl, "CommitFontItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                // Only the message is logged here, not the full exception with its stack trace as
                // in the other catch blocks.
                Console.WriteLine(ex.Message);
                return new FontItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 更新字体产品
        /// </summary>
        /// <returns></returns>
        private static FontItem UpdateFontItem(FontItem fontItem)
        {
            try
            {
                return CallWebApi<FontItem>(fontItem, Config.FontProductManagerApiUrl, "UpdateFontItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new FontItem(true, ex.Message);
            }
        }

        public delegate void UpdateFontItemHandler(FontItem fontItem);
        /// <summary>
        /// Sends the edited item to "UpdateFontItem" on a worker thread. The handler receives
        /// either the FontItem the service returns or the error item built from the exception.
        /// </summary>
        public static void UpdateFontItemAsync(FontItem fontItem, FontProductManager.UpdateFontItemHandler handler)
        {
            BackgroundWorker updateFontItemWorker = new BackgroundWorker();

            updateFontItemWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = UpdateFontItem(fontItem);
            };

            updateFontItemWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(FontItem))
                    return;

                handler(e.Result as FontItem);
            };
            updateFontItemWorker.RunWorkerAsync();
        }

        /// <summary>
        /// 根据主题获取字体产品列表
        /// </summary>
        /// <returns></returns>
        private static FontList GetFontProductListBySet(FontSetItem fontSetItem)
        {
            try
            {
                // The theme item is sent as the request body under the "GetFontProductListBySet"
                // operation. Failures yield a new FontList.
                return CallWebApi<FontList>(fontSetItem, Config.FontProductManagerApiUrl, "GetFontProductListBySet", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new FontList();
            }
        }

        public delegate void GetFontProductListBySetHandler(FontList fontList);
        /// <summary>
        /// Each call gets its own worker, so queries for several themes can run at the same time.
        /// Their handlers fire in whatever order the requests finish.
        /// </summary>
        public static void GetFontProductListBySetAsync(FontSetItem fontSetItem, FontProductManager.GetFontProductListBySetHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = GetFontProductListBySet(fontSetItem);
            };

            worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(FontList))
                    return;

                handler(e.Result as FontList);
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// 设置字体产品状态
        /// </summary>
        /// <returns></returns>
        private static FontItem SetFontProductStatus(FontItem fontItem)
        {
            try
            {
                // Same FontItem request and error shape as UpdateFontItem; only the operation name
                // "SetFontProductStatus" differs.
                return CallWebApi<FontItem>(fontItem, Config.FontProductManagerApiUrl, "SetFontProductStatus", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new FontItem(true, ex.Message);
            }
        }

        public delegate void SetFontProductStatusHandler(FontItem fontItem);
        public static void SetFontProductStatusAsync(FontItem fontItem, FontProductManager.SetFontProductStatusHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = SetFontProductStatus(fontItem);
            };

            worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                // A null result or any type other than exactly FontItem is skipped, and the
                // handler is then never called.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(FontItem))
                    return;

                handler(e.Result as FontItem);
            };
            worker.RunWorkerAsync();
        }
    }
}
