/*
 * Wraps four RESTful operations on font effects: list by font, list recommended, collect and
 * cancel collection. Each has a private blocking method and a public async wrapper. Every blocking
 * method posts the given item with the app key to its own Config URL through
 * BaseClient.CallRestFulWebApi. On an exception it logs to the console and returns a new result
 * object built from true and the exception message. Each wrapper runs its blocking method in
 * DoWork, then passes the result to the caller's delegate in RunWorkerCompleted.
 */
using System;
using System.ComponentModel;
using syneTia;
using IxleTia;

namespace DrateRex
{
    public class FontEffectManager : BaseClient
    {
        #region ------ 根据字体ID获取字效列表 ------
        /// <summary>
        /// CallRestFulWebApi is given no operation-name argument, unlike CallWebApi in the other
        /// managers, so each operation here has its own Config URL.
        /// </summary>
        private static EffectList GetFontEffectByFontId(EffectItem effectItem)
        {
            try
            {
                EffectList effects = BaseClient.CallRestFulWebApi<EffectList>(effectItem, Config.FontEffectManagerApiUrl, Config.AppKey);
                return effects;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // On failure the caller still gets an EffectList, built with true and ex.Message,
                // instead of an exception or null.
                return new EffectList(true, ex.Message);
            }
        }

        public delegate void GetFontEffectByFontIdHandler(EffectList effectList);

        /// <summary>
        /// effectItem is captured by reference and read later on a thread-pool thread. Changes the
        /// caller makes to it after this returns may therefore reach the request.
        /// </summary>
        public static void GetFontEffectByFontIdAsync(EffectItem effectItem, GetFontEffectByFontIdHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = GetFontEffectByFontId(effectItem);
            };
            // RunWorkerCompleted is raised on the synchronization context captured when
            // RunWorkerAsync was called. When started from a UI thread, the handler runs there and
            // may touch controls.
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // The handler runs only when one was given and the result is exactly an
                // EffectList. A subclass instance fails the GetType comparison and is dropped.
                // Example: a network exception becomes new EffectList(true, message), which passes
                // all three checks, so the handler still fires.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(EffectList))
                {
                    handler(e.Result as EffectList);
                }
            };
            worker.RunWorkerAsync();
        }
        #endregion

        #region ------ 根据关联字库获取字效列表 ------
        /// <summary>
        /// Same flow as GetFontEffectByFontId. Input and output types match; only the
        /// recommendation URL differs.
        /// </summary>
        private static EffectList GetRecommendFontEffect(EffectItem effectItem)
        {
            try
            {
                EffectList effects = BaseClient.CallRestFulWebApi<EffectList>(effectItem, Config.FontRecommendEffectManagerApiUrl, Config.AppKey);
                return effects;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new EffectList(true, ex.Message);
            }
        }

        /// <summary>
        /// Same signature as GetFontEffectByFontIdHandler but a distinct delegate type. A variable
        /// of one cannot be passed where the other is expected, though a lambda or method group
        /// converts to either.
        /// </summary>
        public delegate void GetFontEffectHandler(EffectList effectList);

        public static void GetRecommendFontEffectAsync(EffectItem effectItem, GetFontEffectHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = GetRecommendFontEffect(effectItem);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(EffectList))
                {
                    handler(e.Result as EffectList);
                }
            };
            worker.RunWorkerAsync();
        }
        #endregion

        #region ------ 根据效果ID和用户Code收藏字效 ------
        /// <summary>
        /// Typed to return an EffectItem, the same type as the request, rather than a list.
        /// </summary>
        private static EffectItem CollectEffectFont(EffectItem effectItem)
        {
            try
            {
                EffectItem effects = BaseClient.CallRestFulWebApi<EffectItem>(effectItem, Config.CollectEffectFontManagerApiUrl, Config.AppKey);
                return effects;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // The failure result is an EffectItem built from true and the exception message,
                // so the handler can tell the call did not complete normally.
                return new EffectItem(true, ex.Message);
            }
        }

        public delegate void CollectEffectFontHandler(EffectItem effectItem);

        /// <summary>
        /// Each call starts its own BackgroundWorker. Two rapid calls, such as collect then cancel,
        /// run concurrently, and their handlers may fire in either order.
        /// </summary>
        public static void CollectEffectFontAsync(EffectItem effectItem, CollectEffectFontHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = CollectEffectFont(effectItem);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(EffectItem))
                {
                    handler(e.Result as EffectItem);
                }
            };
            worker.RunWorkerAsync();
        }
        #endregion

        #region ------ 根据效果ID和用户Code取消收藏字效 ------
        /// <summary>
        /// Mirror of CollectEffectFont aimed at the cancel URL, with the same request, reply and
        /// failure types.
        /// </summary>
        private static EffectItem CancelCollectEffectFont(EffectItem effectItem)
        {
            try
            {
                EffectItem effects = BaseClient.CallRestFulWebApi<EffectItem>(effectItem, Config.CancelCollectEffectFontManagerApiUrl, Config.AppKey);
                return effects;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new EffectItem(true, ex.Message);
            }
        }

        public delegate void CancelCollectEffectFontHandler(EffectItem effectItem);

        /// <summary>
        /// Nothing is returned synchronously. The only outcome signal is the handler, which is
        /// skipped when it is null.
        /// </summary>
        public static void CancelCollectEffectFontAsync(EffectItem effectItem, CancelCollectEffectFontHandler handler)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = CancelCollectEffectFont(effectItem);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // Exact-type check: only an EffectItem instance whose runtime type is EffectItem
                // itself reaches the handler.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(EffectItem))
                {
                    handler(e.Result as EffectItem);
                }
            };
            worker.RunWorkerAsync();
        }
        #endregion
    }
}
