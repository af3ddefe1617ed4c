/*
 * Closes a login account of type Tel, Email, Qq or WeChat. It posts the UserItem to
 * Config.UserCloseManagerApiUrl with Config.AppKey and an action name such as "CloseEmailUser".
 * Each private method makes the blocking call, prints any exception to the console, and returns a
 * UserItem built from true and the exception message. Each public ...Async method runs that call
 * on its own BackgroundWorker and passes the result to the matching delegate once the worker
 * completes. It skips the callback when the handler or the result is null, or when the result is
 * not exactly a UserItem.
 */
using System;
using System.ComponentModel;
using IxleTia;
namespace DrateRex
{
    /// <summary>
    /// 用户关闭系统接口的接口的代理类
    /// </summary>
    public class UserCloseManager : syneTia.BaseClient
    {
        /// <summary>
        /// 关闭Tel类型的登录帐户
        /// </summary>
        private  static UserItem CloseTelUser(UserItem userItem) {
            try {
                // Only the action string separates the four close calls; URL and key are shared.
                return CallWebApi<UserItem>(userItem, Config.UserCloseManagerApiUrl, "CloseTelUser", Config.AppKey);
            } catch (System.Exception ex) {
                // The exception is printed and then turned into a result, so a failed close still
                // reaches the handler as a UserItem.
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }
        /// <summary>
        /// 关闭Tel类型的登录帐户
        /// </summary>
        public static void CloseTelUserAsync(UserItem userItem, CloseTelUserHandler handler) {
            // A fresh worker per call lets several close requests run at the same time.
            var worker = new BackgroundWorker();
            worker.DoWork += delegate(object sender, DoWorkEventArgs e) {
                // Runs on a pool thread; the result travels to the completion handler through
                // e.Result.
                e.Result = CloseTelUser(userItem);
            };
             
            worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e) {
                // Completion runs through the synchronization context captured by RunWorkerAsync.
                // A null handler, a null result, or a result whose type is not exactly UserItem
                // ends it silently.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem)) {
                    return;
                }
                handler.Invoke(e.Result as UserItem);
            };
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Callback for CloseTelUserAsync.
        /// </summary>
        public delegate void CloseTelUserHandler(UserItem userItem);

        /// <summary>
        /// 关闭Email类型的登录帐户
        /// </summary>
        private  static UserItem CloseEmailUser(UserItem userItem) {
            try {
                // Sends the "CloseEmailUser" action.
                return CallWebApi<UserItem>(userItem, Config.UserCloseManagerApiUrl, "CloseEmailUser", Config.AppKey);
            } catch (System.Exception ex) {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }
        /// <summary>
        /// 关闭Email类型的登录帐户
        /// </summary>
        public static void CloseEmailUserAsync(UserItem userItem, CloseEmailUserHandler handler) {
            var worker = new BackgroundWorker();
            worker.DoWork += delegate(object sender, DoWorkEventArgs e) {
                e.Result = CloseEmailUser(userItem);
            };
             
            worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e) {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem)) {
                    return;
                }
                handler.Invoke(e.Result as UserItem);
            };
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Callback for CloseEmailUserAsync.
        /// </summary>
        public delegate void CloseEmailUserHandler(UserItem userItem);

        /// <summary>
        /// 关闭Qq类型的登录帐户
        /// </summary>
        private  static UserItem CloseQqUser(UserItem userItem) {
            try {
                // Sends the "CloseQqUser" action.
                return CallWebApi<UserItem>(userItem, Config.UserCloseManagerApiUrl, "CloseQqUser", Config.AppKey);
            } catch (System.Exception ex) {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }
        /// <summary>
        /// 关闭Qq类型的登录帐户
        /// </summary>
        public static void CloseQqUserAsync(UserItem userItem, CloseQqUserHandler handler) {
            var worker = new BackgroundWorker();
            worker.DoWork += delegate(object sender, DoWorkEventArgs e) {
                e.Result = CloseQqUser(userItem);
            };
             
            worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e) {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem)) {
                    return;
                }
                handler.Invoke(e.Result as UserItem);
            };
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Callback for CloseQqUserAsync.
        /// </summary>
        public delegate void CloseQqUserHandler(UserItem userItem);

        /// <summary>
        /// 关闭WeChat类型的登录帐户
        /// </summary>
        private  static UserItem CloseWeChatUser(UserItem userItem) {
            try {
                // Sends the "CloseWeChatUser" action.
                return CallWebApi<UserItem>(userItem, Config.UserCloseManagerApiUrl, "CloseWeChatUser", Config.AppKey);
            } catch (System.Exception ex) {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }
        /// <summary>
        /// 关闭WeChat类型的登录帐户
        /// </summary>
        public static void CloseWeChatUserAsync(UserItem userItem, CloseWeChatUserHandler handler) {
            var worker = new BackgroundWorker();
            worker.DoWork += delegate(object sender, DoWorkEventArgs e) {
                e.Result = CloseWeChatUser(userItem);
            };
             
            worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e) {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem)) {
                    return;
                }
                handler.Invoke(e.Result as UserItem);
            };
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Callback for CloseWeChatUserAsync.
        /// </summary>
        public delegate void CloseWeChatUserHandler(UserItem userItem);
    }
}
