/*
 * Fetches two kinds of URL list from REST endpoints named in Config, each in a blocking form and
 * in a BackgroundWorker form. Each blocking method calls the inherited CallRestFulWebApi with
 * Config.AppKey. If that call throws, it writes the exception to the console and returns an empty
 * UrlList. Each async method runs the blocking one on a worker thread and passes the result to an
 * optional callback when the worker completes.
 */
using IxleTia;
using syneTia;
using System;
using System.ComponentModel;

namespace DrateRex
{
    /// <summary>
    /// UrlManager客户端
    /// </summary>
    public class UrlManager : BaseClient
    {
        #region 获取系统所有的域名列表
        /// <summary>
        /// 获取系统所有的域名列表
        /// </summary>
        /// <returns></returns>
        private static UrlList GetCommonUrlList()
        {
            try
            {
                string url = Config.UrlManagerGetCommonUrlListUrl;

                // The request body is null because the common list takes no input.
                return CallRestFulWebApi<UrlList>(null, url, Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // Because the exception is caught here, it does not reach the worker, and the
                // async wrapper still gets a UrlList.
                return new UrlList();
            }
        }

        /// <summary>
        /// 获取系统所有的域名列表
        /// </summary>
        public static void GetCommonUrlListAsync(GetCommonUrlListHandler handler = null)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += (sender, e) =>
            {
                e.Result = GetCommonUrlList();
            };
            backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                // The callback runs only when the result is not null and its runtime type is
                // exactly UrlList. Otherwise it is skipped without notice, so a caller waiting on
                // it gets no signal.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UrlList))
                {
                    return;
                }
                handler(e.Result as UrlList);
            };
            backgroundWorker.RunWorkerAsync();
        }
        //定义一个获取系统所有的域名列表事件，传递返回UrlList参数
        public delegate void GetCommonUrlListHandler(UrlList urlList);
        #endregion

        /// <summary>
        /// Unlike GetCommonUrlList, this blocking form is public, so callers can also call it
        /// directly and wait for the list.
        /// </summary>
        public static UrlList GetUserCenterUrlList(UrlItem urlItem)
        {
            try
            {
                string url = Config.UrlManagerGetUserCenterUrlListApiUrl;

                return CallRestFulWebApi<UrlList>(urlItem, url, Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UrlList();
            }
        }

        /// <summary>
        /// 获取特定netIP下可用的UserCenter的url列表
        /// </summary>
        /// <param name="urlItem"></param>
        public static void GetUserCenterUrlListAsync(UrlItem urlItem, GetUserCenterUrlListHandler handler = null)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += (sender, e) =>
            {
                // The lambda captures urlItem and reads it only when the worker runs, which is
                // after this method has returned.
                e.Result = GetUserCenterUrlList(urlItem);
            };
            backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UrlList))
                {
                    return;
                }
                handler(e.Result as UrlList);
            };
            backgroundWorker.RunWorkerAsync();
        }
        //定义一个获取特定netIP下可用的UserCenter的url列表事件，传递返回UrlList参数
        public delegate void GetUserCenterUrlListHandler(UrlList urlList);
    }
}
