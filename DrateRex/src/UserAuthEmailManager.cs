/*
 * Requests email verification codes for registration, password reset and email binding. All three
 * post the given UserItem to Config.UserAuthEmailManagerApiUrl through the inherited CallWebApi
 * and differ only in the operation name string. Each private blocking method logs any exception
 * and returns a UserItem built from true and the message. The matching public async method runs it
 * on a BackgroundWorker and hands the UserItem to an optional callback on completion.
 */
using IxleTia;
using syneTia;
using System;
using System.ComponentModel;

namespace DrateRex
{
    /// <summary>
    /// 用户Auth邮箱管理器客户端
    /// </summary>
    public class UserAuthEmailManager : BaseClient
    {
        #region 注册邮件验证码
        /// <summary>
        /// 获取注册邮件验证码
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        private static UserItem GetRegisterEmailCode(UserItem userItem)
        {
            try
            {
                // Of the three requests in this file, only this name string differs; the URL and
                // key are shared.
                return CallWebApi<UserItem>(userItem, Config.UserAuthEmailManagerApiUrl, "GetRegisterEmailCode", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // Catching here keeps an exception from CallWebApi out of DoWork. That keeps
                // e.Error null, so reading e.Result in the completed handler does not rethrow.
                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 获取注册邮件验证码
        /// </summary>
        /// <param name="userItem"></param>
        /// <param name="handler"></param>
        public static void GetRegisterEmailCodeAsync(UserItem userItem, GetRegisterEmailCodeHandler handler = null)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += (sender, e) =>
            {
                // The worker reads userItem after this method returns, so changes the caller makes
                // to it in the meantime may end up in the request.
                e.Result = GetRegisterEmailCode(userItem);
            };
            backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                // The exact type test rejects null and derived types alike, and the handler is
                // then skipped without notice.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                {
                    return;
                }
                handler(e.Result as UserItem);
            };
            backgroundWorker.RunWorkerAsync();
        }
        //定义一个获取注册邮件验证码事件，传递返回UserItem参数
        public delegate void GetRegisterEmailCodeHandler(UserItem userItem);
        #endregion

        #region 重设密码邮件验证码
        /// <summary>
        /// 获取重设密码邮件验证码
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        private static UserItem GetResetPwdEmailCode(UserItem userItem)
        {
            try
            {
                // Same endpoint and flow as registration, with the reset-password operation name.
                return CallWebApi<UserItem>(userItem, Config.UserAuthEmailManagerApiUrl, "GetResetPwdEmailCode", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 获取重设密码邮件验证码
        /// </summary>
        /// <param name="userItem"></param>
        /// <param name="handler"></param>
        public static void GetResetPwdEmailCodeAsync(UserItem userItem, GetResetPwdEmailCodeHandler handler = null)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += (sender, e) =>
            {
                e.Result = GetResetPwdEmailCode(userItem);
            };
            backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                // Without a handler the request is still sent, and its result is simply discarded.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                {
                    return;
                }
                handler(e.Result as UserItem);
            };
            // Each call creates its own BackgroundWorker, so overlapping requests run
            // independently and their callbacks can arrive in any order.
            backgroundWorker.RunWorkerAsync();
        }
        //定义一个获取重设密码邮件验证码，传递返回UserItem参数
        public delegate void GetResetPwdEmailCodeHandler(UserItem userItem);
        #endregion

        #region 绑定邮件验证码
        /// <summary>
        /// 获取绑定邮件验证码
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        private static UserItem GetBindEmailCode(UserItem userItem)
        {
            try
            {
                return CallWebApi<UserItem>(userItem, Config.UserAuthEmailManagerApiUrl, "GetBindEmailCode", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 获取绑定邮件验证码
        /// </summary>
        /// <param name="userItem"></param>
        /// <param name="handler"></param>
        public static void GetBindEmailCodeAsync(UserItem userItem, GetBindEmailCodeHandler handler = null)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += (sender, e) =>
            {
                e.Result = GetBindEmailCode(userItem);
            };
            backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                {
                    return;
                }
                // The as cast cannot yield null here, because the type was checked just above.
                handler(e.Result as UserItem);
            };
            backgroundWorker.RunWorkerAsync();
        }
        //定义一个获取绑定邮件验证码事件，传递返回UserItem参数
        public delegate void GetBindEmailCodeHandler(UserItem userItem);
        #endregion
    }
}
