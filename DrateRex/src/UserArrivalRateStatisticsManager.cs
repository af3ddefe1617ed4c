/*
 * Sends one arrival-rate statistics record through the inherited CallWebApi, using
 * Config.UserArrivalRateStatisticsApiUrl and an operation name passed as a string. The same call
 * is also offered on a BackgroundWorker with an optional callback.
 */
using IxleTia;
using syneTia;
using System;
using System.ComponentModel;

namespace DrateRex
{
    /// <summary>
    /// 统计客户端
    /// </summary>
    public class UserArrivalRateStatisticsManager : BaseClient
    {
        /// <summary>
        /// 插入一条到达统计信息
        /// </summary>
        /// <param name="userArrivalRateStatisticsItem"></param>
        /// <returns></returns>
        private static UserArrivalRateStatisticsItem SetUserArrivalRateStatisticsItem(UserArrivalRateStatisticsItem userArrivalRateStatisticsItem)
        {
            try
            {
                return CallWebApi<UserArrivalRateStatisticsItem>(userArrivalRateStatisticsItem, Config.UserArrivalRateStatisticsApiUrl, "SetUserArrivalRateStatisticsItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // On failure the exception is logged, and a new item is built from true and the
                // exception message, so callers get an item rather than an exception.
                return new UserArrivalRateStatisticsItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 插入一条到达统计信息
        /// </summary>
        /// <param name="userArrivalRateStatisticsItem"></param>
        public static void SetUserArrivalRateStatisticsItemAsync(UserArrivalRateStatisticsItem userArrivalRateStatisticsItem, SetUserArrivalRateStatisticsItemHandler handler = null)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += (sender, e) =>
            {
                e.Result = SetUserArrivalRateStatisticsItem(userArrivalRateStatisticsItem);
            };
            backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                // The handler fires only when one was given and the result is exactly a
                // UserArrivalRateStatisticsItem. A null result drops the notification.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserArrivalRateStatisticsItem))
                {
                    return;
                }
                handler(e.Result as UserArrivalRateStatisticsItem);
            };
            // Returns at once; the completed event is raised on the caller's synchronization
            // context when one exists.
            backgroundWorker.RunWorkerAsync();
        }
        //定义一个插入一条到达统计信息事件，传递返回UserArrivalRateStatisticsItem参数
        public delegate void SetUserArrivalRateStatisticsItemHandler(UserArrivalRateStatisticsItem userArrivalRateStatisticsItem);
    }
}
