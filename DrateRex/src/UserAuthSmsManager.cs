/*
 * Requests SMS verification codes for five purposes: registration, password reset, binding a
 * phone, binding to a phone and changing the phone number. Each blocking method posts the UserItem
 * to Config.UserAuthSmsManagerApiUrl through the inherited CallWebApi, with an operation name and
 * a CommonParamModel as an extra argument. It logs any exception and returns a UserItem built from
 * true and the message. Each public async method runs its blocking twin on a new BackgroundWorker
 * and then calls the optional handler with the UserItem. Both argument objects are read later on
 * the worker thread, so they must be complete when the async method is called.
 */
using IxleTia;
using syneTia;
using System;
using System.ComponentModel;

namespace DrateRex
{
    /// <summary>
    /// 用户Auth手机管理器客户端
    /// </summary>
    public class UserAuthSmsManager : BaseClient
    {
        #region 注册短信验证码
        /// <summary>
        /// 获取注册短信验证码
        /// </summary>
        /// <param name="userItem"></param>
        /// <param name="commonParamModel"></param>
        /// <returns></returns>
        private static UserItem GetRegisterSmsCode(UserItem userItem, CommonParamModel commonParamModel)
        {
            try
            {
                // commonParamModel is passed as CallWebApi's fifth argument, which the email
                // requests do not pass.
                return CallWebApi<UserItem>(userItem, Config.UserAuthSmsManagerApiUrl, "GetRegisterSmsCode", Config.AppKey, commonParamModel);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // Failures do not reach the caller as exceptions; the returned UserItem, built
                // from true and the message, is the only carrier.
                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 获取注册短信验证码
        /// </summary>
        /// <param name="userItem"></param>
        /// <param name="handler"></param>
        public static void GetRegisterSmsCodeAsync(UserItem userItem, CommonParamModel commonParamModel, GetRegisterSmsCodeHandler handler = null)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += (sender, e) =>
            {
                // The lambda captures both arguments and uses them only when the worker runs.
                e.Result = GetRegisterSmsCode(userItem, commonParamModel);
            };
            backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                // The handler is skipped when it is absent, when the result is null, or when its
                // runtime type is not exactly UserItem.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                {
                    return;
                }
                handler(e.Result as UserItem);
            };
            backgroundWorker.RunWorkerAsync();
        }
        //定义一个获取注册短信验证码事件，传递返回UserItem参数
        public delegate void GetRegisterSmsCodeHandler(UserItem userItem);
        #endregion

        #region 重设密码短信验证码
        /// <summary>
        /// 获取重设密码短信验证码
        /// </summary>
        /// <param name="userItem"></param>
        /// <param name="commonParamModel"></param>
        /// <returns></returns>
        private static UserItem GetResetPwdSmsCode(UserItem userItem, CommonParamModel commonParamModel)
        {
            try
            {
                // Differs from the registration request only in the operation name.
                return CallWebApi<UserItem>(userItem, Config.UserAuthSmsManagerApiUrl, "GetResetPwdSmsCode", Config.AppKey, commonParamModel);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 获取重设密码短信验证码
        /// </summary>
        /// <param name="userItem"></param>
        /// <param name="handler"></param>
        public static void GetResetPwdSmsCodeAsync(UserItem userItem, CommonParamModel commonParamModel, GetResetPwdSmsCodeHandler handler = null)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += (sender, e) =>
            {
                // Runs on a thread-pool thread, so the web call does not block the caller's
                // thread.
                e.Result = GetResetPwdSmsCode(userItem, commonParamModel);
            };
            backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                {
                    return;
                }
                handler(e.Result as UserItem);
            };
            // The completed event comes back on the caller's synchronization context when there is
            // one, so a handler called from a UI thread can touch controls.
            backgroundWorker.RunWorkerAsync();
        }
        //定义一个获取重设密码短信验证码事件，传递返回UserItem参数
        public delegate void GetResetPwdSmsCodeHandler(UserItem userItem);
        #endregion

        #region 绑定手机短信验证码
        /// <summary>
        /// 获取绑定手机短信验证码
        /// </summary>
        /// <param name="userItem"></param>
        /// <param name="commonParamModel"></param>
        /// <returns></returns>
        private static UserItem GetBindTelSmsCode(UserItem userItem, CommonParamModel commonParamModel)
        {
            try
            {
                // Same endpoint and arguments as above, with the phone-binding operation name.
                return CallWebApi<UserItem>(userItem, Config.UserAuthSmsManagerApiUrl, "GetBindTelSmsCode", Config.AppKey, commonParamModel);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // The returned UserItem keeps only the exception text; the full exception, with
                // its stack trace, goes only to the console.
                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 获取绑定手机短信验证码
        /// </summary>
        /// <param name="userItem"></param>
        /// <param name="handler"></param>
        public static void GetBindTelSmsCodeAsync(UserItem userItem, CommonParamModel commonParamModel, GetBindTelSmsCodeHandler handler = null)
        {
            // Each call builds a new worker, so two requests for the same phone can be in flight
            // at once.
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += (sender, e) =>
            {
                e.Result = GetBindTelSmsCode(userItem, commonParamModel);
            };
            backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                {
                    return;
                }
                // The handler receives the same UserItem object the blocking method returned, not
                // a copy.
                handler(e.Result as UserItem);
            };
            backgroundWorker.RunWorkerAsync();
        }
        //定义一个获取绑定手机短信验证码事件，传递返回UserItem参数
        public delegate void GetBindTelSmsCodeHandler(UserItem userItem);
        #endregion

        #region 绑定到手机短信验证码
        /// <summary>
        /// 获取绑定到手机短信验证码
        /// </summary>
        /// <param name="userItem"></param>
        /// <param name="commonParamModel"></param>
        /// <returns></returns>
        private static UserItem GetBindToTelSmsCode(UserItem userItem, CommonParamModel commonParamModel)
        {
            try
            {
                // Only the operation name separates this request from GetBindTelSmsCode above.
                return CallWebApi<UserItem>(userItem, Config.UserAuthSmsManagerApiUrl, "GetBindToTelSmsCode", Config.AppKey, commonParamModel);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // As with the other four, this error UserItem takes the same path to the handler
                // as a successful one.
                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 获取绑定到手机短信验证码
        /// </summary>
        /// <param name="userItem"></param>
        /// <param name="handler"></param>
        public static void GetBindToTelSmsCodeAsync(UserItem userItem, CommonParamModel commonParamModel, GetBindToTelSmsCodeHandler handler = null)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += (sender, e) =>
            {
                e.Result = GetBindToTelSmsCode(userItem, commonParamModel);
            };
            backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                // No cancellation or progress reporting is set up, so once started the request
                // runs to completion.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                {
                    return;
                }
                handler(e.Result as UserItem);
            };
            backgroundWorker.RunWorkerAsync();
        }
        //定义一个获取绑定到手机短信验证码事件，传递返回UserItem参数
        public delegate void GetBindToTelSmsCodeHandler(UserItem userItem);
        #endregion

        #region 变更手机号短信验证码
        /// <summary>
        /// 获取变更手机号短信验证码
        /// </summary>
        /// <param name="userItem"></param>
        /// <param name="commonParamModel"></param>
        /// <returns></returns>
        private static UserItem GetChangeTelSmsCode(UserItem userItem, CommonParamModel commonParamModel)
        {
            try
            {
                // The phone-change request follows the same pattern and passes commonParamModel
                // alongside the UserItem.
                return CallWebApi<UserItem>(userItem, Config.UserAuthSmsManagerApiUrl, "GetChangeTelSmsCode", Config.AppKey, commonParamModel);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 获取变更手机号短信验证码
        /// </summary>
        /// <param name="userItem"></param>
        /// <param name="handler"></param>
        public static void GetChangeTelSmsCodeAsync(UserItem userItem, CommonParamModel commonParamModel, GetChangeTelSmsCodeHandler handler = null)
        {
            // This method neither keeps nor disposes the worker, so the caller has no handle to
            // it, and the callback is the only way to see the outcome.
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += (sender, e) =>
            {
                // The return value of GetChangeTelSmsCode becomes e.Result for the completed
                // event.
                e.Result = GetChangeTelSmsCode(userItem, commonParamModel);
            };
            backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                {
                    return;
                }
                handler(e.Result as UserItem);
            };
            backgroundWorker.RunWorkerAsync();
        }
        //定义一个获取变更手机号短信验证码事件，传递返回UserItem参数
        public delegate void GetChangeTelSmsCodeHandler(UserItem userItem);
        #endregion
    }
}
