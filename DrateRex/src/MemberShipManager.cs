/*
 * Sends the member trial and membership-info requests through CallRestFulWebApi to two dedicated
 * URLs, each with Config.AppKey. Both private calls take a UserItem and return either the
 * service's UserItem or an error UserItem built from true and the exception message. Static
 * ...Async wrappers run them off the calling thread, creating a new BackgroundWorker per call and
 * passing exact UserItem results to a delegate.
 */
using System;
using System.ComponentModel;
using IxleTia;

namespace DrateRex
{
    /// <summary>
    /// 会员管理
    /// </summary>
    public class MemberShipManager : syneTia.BaseClient
    {
        /// <summary>
        /// 免费试用
        /// </summary>
        /// <returns></returns>
        private static UserItem FreeTrialMember(UserItem userItem)
        {
            try
            {
                // The URL alone picks the operation; no operation name is passed, unlike in the
                // CallWebApi managers.
                return CallRestFulWebApi<UserItem>(userItem, Config.MemberShipManagerFreeTrialMemberApiUrl, Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// Callback type used by FreeTrialMemberAsync, despite its different name.
        /// </summary>
        public delegate void LoginByTrialHandler(UserItem userItem);
        public static void FreeTrialMemberAsync(UserItem userItem, MemberShipManager.LoginByTrialHandler handler)
        {
            BackgroundWorker freeTrialMemberWorker = new BackgroundWorker();

            freeTrialMemberWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = FreeTrialMember(userItem);
            };

            freeTrialMemberWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                // FreeTrialMember catches its own exceptions, so a failed request still reaches
                // the handler as an error UserItem. Only a null or non-UserItem result is dropped.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                    return;

                handler(e.Result as UserItem);
            };
            freeTrialMemberWorker.RunWorkerAsync();
        }

        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <returns></returns>
        private static UserItem GetMembershipInfo(UserItem userItem)
        {
            try
            {
                // Same request and error handling as FreeTrialMember; only the target URL differs.
                return CallRestFulWebApi<UserItem>(userItem, Config.MemberShipManagerGetMembershipInfoApiUrl, Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }

        public delegate void GetMembershipInfoHandler(UserItem userItem);
        public static void GetMembershipInfoAsync(UserItem userItem, MemberShipManager.GetMembershipInfoHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = GetMembershipInfo(userItem);
            };

            worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                    return;

                handler(e.Result as UserItem);
            };
            worker.RunWorkerAsync();
        }
    }
}
