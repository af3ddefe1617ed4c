/*
 * Wraps six account operations for phone and e-mail users (register, reset password, and resend
 * the registration or reset e-mail) as static calls that run on a BackgroundWorker and hand their
 * reply to a delegate the caller supplies. Each operation has two parts. A private synchronous
 * method posts the given UserItem to Config.UserRegisterManagerApiUrl, with an operation name and
 * Config.AppKey, through BaseClient.CallWebApi. A public Async method runs that method off the
 * calling thread. Failures never reach the caller as exceptions: they are written to the console
 * and turned into a UserItem built from true and the exception message, which comes back through
 * the same callback as a normal reply.
 */
using System;
using System.ComponentModel;
using IxleTia;
using syneTia;

namespace DrateRex
{
    /// <summary>
    /// Holds no instance state; every member is static and each call builds its own worker, so
    /// calls share nothing and may be issued in any order.
    /// </summary>
    public class UserRegisterManager : BaseClient
    {
        /// <summary>
        /// 手机用户注册
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        private static UserItem RegisterPhoneUser(UserItem userItem)
        {
            // Everything that can throw sits inside this try, so the worker's DoWork never faults
            // and e.Result is always readable in the completion handler.
            try
            {
                // The string argument picks the server operation; across the six calls only this
                // name changes, while the URL and key stay the same.
                return BaseClient.CallWebApi<UserItem>(userItem, Config.UserRegisterManagerApiUrl, "RegisterPhoneUser",Config.AppKey, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // The error reply is built from true and the message, so a caller must inspect the
                // returned item instead of expecting an exception.
                return new UserItem(true, ex.Message);
            }
        }
        public delegate void RegisterPhoneUserHandler(UserItem userItem);
        public static void RegisterPhoneUserAsync(UserItem userItem, RegisterPhoneUserHandler handler)
        {
            // A new worker is created per call and is not reused or disposed here; progress
            // reporting and cancellation are left off.
            BackgroundWorker worker = new BackgroundWorker();
            // DoWork runs on a thread-pool thread and captures the caller's UserItem by reference,
            // so changing that object before the callback arrives races with the request being
            // sent.
            worker.DoWork += (sender, e) => { e.Result = RegisterPhoneUser(userItem); };
            // RunWorkerCompleted is raised on the synchronization context that was current when
            // RunWorkerAsync was called, so a call made from a UI thread gets its callback on that
            // UI thread.
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // With a null handler the request still runs, but the reply is dropped.
                if (handler != null)
                {
                    // A null reply skips the handler entirely, and the exact-type test below also
                    // skips an object whose runtime type is a subclass of UserItem, so in these
                    // cases the caller is never called back.
                    if (e.Result != null)
                    {
                        if (e.Result.GetType() == typeof(UserItem))
                        {
                            handler(e.Result as UserItem);
                        }
                    }
                }
            };
            // Returns at once; the handler, if it is called, fires later and at most once.
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// 重设手机用户密码
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        private static UserItem ResetPhonePwd(UserItem userItem)
        {
            try
            {
                return BaseClient.CallWebApi<UserItem>(userItem, Config.UserRegisterManagerApiUrl, "ResetPhonePwd", Config.AppKey,null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }
        public delegate void ResetPhonePwdHandler(UserItem userItem);
        /// <summary>
        /// Uses the same worker and callback filtering as RegisterPhoneUserAsync; only the
        /// synchronous call made in DoWork differs.
        /// </summary>
        public static void ResetPhonePwdAsync(UserItem userItem, ResetPhonePwdHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => { e.Result = ResetPhonePwd(userItem); };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null)
                {
                    if (e.Result != null)
                    {
                        if (e.Result.GetType() == typeof(UserItem))
                        {
                            handler(e.Result as UserItem);
                        }
                    }
                }
            };
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// 邮箱用户注册
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        private static UserItem RegisterEmailUser(UserItem userItem)
        {
            try
            {
                return BaseClient.CallWebApi<UserItem>(userItem, Config.UserRegisterManagerApiUrl, "RegisterEmailUser",Config.AppKey, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }
        public delegate void RegisterEmailUserHandler(UserItem userItem);
        public static void RegisterEmailUserAsync(UserItem userItem, RegisterEmailUserHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => { e.Result = RegisterEmailUser(userItem); };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null)
                {
                    if (e.Result != null)
                    {
                        if (e.Result.GetType() == typeof(UserItem))
                        {
                            handler(e.Result as UserItem);
                        }
                    }
                }
            };
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// 重设邮箱用户密码
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        private static UserItem ResetEmailPwd(UserItem userItem)
        {
            try
            {
                return BaseClient.CallWebApi<UserItem>(userItem, Config.UserRegisterManagerApiUrl, "ResetEmailPwd",Config.AppKey, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }
        public delegate void ResetEmailPwdHandler(UserItem userItem);
        public static void ResetEmailPwdAsync(UserItem userItem, ResetEmailPwdHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => { e.Result = ResetEmailPwd(userItem); };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null)
                {
                    if (e.Result != null)
                    {
                        if (e.Result.GetType() == typeof(UserItem))
                        {
                            handler(e.Result as UserItem);
                        }
                    }
                }
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// 重新发送邮箱注册验证邮件
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        private static UserItem ResendRegisterEmail(UserItem userItem)
        {
            try
            {
                return BaseClient.CallWebApi<UserItem>(userItem, Config.UserRegisterManagerApiUrl,
                    "ResendRegisterEmail",Config.AppKey, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }
        public delegate void ResendRegisterEmailHandler(UserItem userItem);
        public static void ResendRegisterEmailAsync(UserItem userItem, ResendRegisterEmailHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => { e.Result = ResendRegisterEmail(userItem); };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null)
                {
                    if (e.Result != null)
                    {
                        if (e.Result.GetType() == typeof(UserItem))
                        {
                            handler(e.Result as UserItem);
                        }
                    }
                }
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// 重新发送重设密码邮件
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        private static UserItem ResendResetPwdEmail(UserItem userItem)
        {
            try
            {
                return BaseClient.CallWebApi<UserItem>(userItem, Config.UserRegisterManagerApiUrl,
                    "ResendResetPwdEmail",Config.AppKey, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }
        public delegate void ResendResetPwdEmailHandler(UserItem userItem);
        public static void ResendResetPwdEmailAsync(UserItem userItem, ResendResetPwdEmailHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => { e.Result = ResendResetPwdEmail(userItem); };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null)
                {
                    if (e.Result != null)
                    {
                        if (e.Result.GetType() == typeof(UserItem))
                        {
                            handler(e.Result as UserItem);
                        }
                    }
                }
            };
            worker.RunWorkerAsync();
        }

    }
}
