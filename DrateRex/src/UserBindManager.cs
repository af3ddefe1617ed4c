/*
 * Sends eight account-binding actions for a UserItem to one web endpoint,
 * Config.UserBindManagerApiUrl, always with Config.AppKey. The actions are binding or replacing
 * Tel, binding Email by code, unbinding Email, and binding or unbinding QQ and WeChat. Each
 * private method makes the blocking call and names its action with a string literal such as
 * "BindUserNewTel". It turns any exception into a UserItem that carries the message, so the
 * exception does not reach its caller. Each public ...Async method runs its private counterpart on
 * a new BackgroundWorker. It passes the result to a caller-supplied delegate of the matching type
 * once the worker completes.
 */
using System;
using System.ComponentModel;
using IxleTia;
namespace DrateRex
{
    /// <summary>
    /// 用户关联帐户接口的接口的代理类
    /// </summary>
    public class UserBindManager : syneTia.BaseClient
    {
        /// <summary>
        /// 为Tel用户绑定Tel
        /// </summary>
        private  static UserItem BindUserTel(UserItem userItem) {
            try {
                // The string literal is the only argument that differs from the other seven calls
                // in this class, so it alone decides which binding action the shared endpoint
                // receives.
                return CallWebApi<UserItem>(userItem, Config.UserBindManagerApiUrl, "BindUserTel", Config.AppKey);
            } catch (System.Exception ex) {
                // Every exception is caught here, so none reaches the worker's DoWork handler. The
                // error is printed to the console and returned as UserItem(true, message), which
                // the Async wrapper then delivers to the handler like any other reply.
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }
        /// <summary>
        /// 为Tel用户绑定Tel
        /// </summary>
        public static void BindUserTelAsync(UserItem userItem, BindUserTelHandler handler) {
            // Each call creates its own BackgroundWorker, so overlapping requests never share a
            // worker, and the method returns without waiting for the reply.
            var worker = new BackgroundWorker();
            worker.DoWork += delegate(object sender, DoWorkEventArgs e) {
                // This runs on a thread-pool thread. Storing the returned UserItem in e.Result is
                // what carries it to the RunWorkerCompleted handler below.
                e.Result = BindUserTel(userItem);
            };
             
            // RunWorkerCompleted is raised through the synchronization context that was current
            // when RunWorkerAsync was called. In a UI application the handler therefore runs on
            // the UI thread and can update controls; without such a context it runs on a pool
            // thread.
            worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e) {
                // The handler is skipped when it is null, when the call produced null, or when the
                // runtime type is not exactly UserItem. A subclass instance also fails this
                // GetType comparison, so in each of these cases the caller gets no callback at
                // all.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem)) {
                    return;
                }
                // This line is reached only after the exact-type check, so the as cast cannot
                // yield null here.
                handler.Invoke(e.Result as UserItem);
            };
            // Starts the background call and returns at once; the handler fires later, possibly
            // after the caller has moved on.
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Callback for BindUserTelAsync. It receives either the server's reply or the error
        /// UserItem built in the catch block.
        /// </summary>
        public delegate void BindUserTelHandler(UserItem userItem);

        /// <summary>
        /// 为非Tel用户绑定Tel
        /// </summary>
        private  static UserItem BindToTelUser(UserItem userItem) {
            try {
                // Same URL and key as BindUserTel; only the "BindToTelUser" action name differs.
                return CallWebApi<UserItem>(userItem, Config.UserBindManagerApiUrl, "BindToTelUser", Config.AppKey);
            } catch (System.Exception ex) {
                Console.WriteLine(ex);
                // Network or parsing failures end up here and reach the handler as an ordinary
                // UserItem, so the handler must inspect the item to tell success from error.
                return new UserItem(true, ex.Message);
            }
        }
        /// <summary>
        /// 为非Tel用户绑定Tel
        /// </summary>
        public static void BindToTelUserAsync(UserItem userItem, BindToTelUserHandler handler) {
            var worker = new BackgroundWorker();
            worker.DoWork += delegate(object sender, DoWorkEventArgs e) {
                // The captured userItem is read on the worker thread. The caller should leave it
                // unchanged until the handler runs, or the request may carry a half-updated
                // object.
                e.Result = BindToTelUser(userItem);
            };
             
            worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e) {
                // Passing a null handler turns this into a fire-and-forget call: the request is
                // still sent, but its result is dropped.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem)) {
                    return;
                }
                handler.Invoke(e.Result as UserItem);
            };
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Callback for BindToTelUserAsync.
        /// </summary>
        public delegate void BindToTelUserHandler(UserItem userItem);

        /// <summary>
        /// Tel用户更换绑定
        /// </summary>
        private  static UserItem BindUserNewTel(UserItem userItem) {
            try {
                // "BindUserNewTel" is the action sent to replace an existing Tel binding.
                return CallWebApi<UserItem>(userItem, Config.UserBindManagerApiUrl, "BindUserNewTel", Config.AppKey);
            } catch (System.Exception ex) {
                Console.WriteLine(ex);
                // As in the other private calls, the failure is printed and then returned rather
                // than rethrown.
                return new UserItem(true, ex.Message);
            }
        }
        /// <summary>
        /// Tel用户更换绑定
        /// </summary>
        public static void BindUserNewTelAsync(UserItem userItem, BindUserNewTelHandler handler) {
            var worker = new BackgroundWorker();
            worker.DoWork += delegate(object sender, DoWorkEventArgs e) {
                // The worker thread blocks on the web call here while the starting thread stays
                // free.
                e.Result = BindUserNewTel(userItem);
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
        /// Callback for BindUserNewTelAsync.
        /// </summary>
        public delegate void BindUserNewTelHandler(UserItem userItem);

        /// <summary>
        /// 为Tel用户绑定Email
        /// </summary>
        private  static UserItem BindUserEmailByCode(UserItem userItem) {
            try {
                // Whatever the server needs, including any code, has to travel inside userItem,
                // because it is the only payload sent besides the app key.
                return CallWebApi<UserItem>(userItem, Config.UserBindManagerApiUrl, "BindUserEmailByCode", Config.AppKey);
            } catch (System.Exception ex) {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }
        /// <summary>
        /// 为Tel用户绑定Email
        /// </summary>
        public static void BindUserEmailByCodeAsync(UserItem userItem, BindUserEmailByCodeHandler handler) {
            var worker = new BackgroundWorker();
            worker.DoWork += delegate(object sender, DoWorkEventArgs e) {
                // Blocking call for the Email binding, run on the worker thread.
                e.Result = BindUserEmailByCode(userItem);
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
        /// Callback for BindUserEmailByCodeAsync.
        /// </summary>
        public delegate void BindUserEmailByCodeHandler(UserItem userItem);

        /// <summary>
        /// 取消Email绑定
        /// </summary>
        private  static UserItem UnbindUserEmail(UserItem userItem) {
            try {
                // Sends the "UnbindUserEmail" action to the same binding endpoint.
                return CallWebApi<UserItem>(userItem, Config.UserBindManagerApiUrl, "UnbindUserEmail", Config.AppKey);
            } catch (System.Exception ex) {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }
        /// <summary>
        /// 取消Email绑定
        /// </summary>
        public static void UnbindUserEmailAsync(UserItem userItem, UnbindUserEmailHandler handler) {
            var worker = new BackgroundWorker();
            worker.DoWork += delegate(object sender, DoWorkEventArgs e) {
                // The private wrapper has already caught exceptions, so this delegate completes
                // normally even when the request fails.
                e.Result = UnbindUserEmail(userItem);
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
        /// Callback for UnbindUserEmailAsync.
        /// </summary>
        public delegate void UnbindUserEmailHandler(UserItem userItem);

        /// <summary>
        /// 为Tel用户绑定QQ
        /// </summary>
        private  static UserItem BindUserQq(UserItem userItem) {
            try {
                // Sends the "BindUserQq" action.
                return CallWebApi<UserItem>(userItem, Config.UserBindManagerApiUrl, "BindUserQq", Config.AppKey);
            } catch (System.Exception ex) {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }
        /// <summary>
        /// 为Tel用户绑定QQ
        /// </summary>
        public static void BindUserQqAsync(UserItem userItem, BindUserQqHandler handler) {
            var worker = new BackgroundWorker();
            worker.DoWork += delegate(object sender, DoWorkEventArgs e) {
                e.Result = BindUserQq(userItem);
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
        /// Callback for BindUserQqAsync.
        /// </summary>
        public delegate void BindUserQqHandler(UserItem userItem);

        /// <summary>
        /// 取消QQ绑定
        /// </summary>
        private  static UserItem UnbindUserQq(UserItem userItem) {
            try {
                // Sends the "UnbindUserQq" action.
                return CallWebApi<UserItem>(userItem, Config.UserBindManagerApiUrl, "UnbindUserQq", Config.AppKey);
            } catch (System.Exception ex) {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }
        /// <summary>
        /// 取消QQ绑定
        /// </summary>
        public static void UnbindUserQqAsync(UserItem userItem, UnbindUserQqHandler handler) {
            var worker = new BackgroundWorker();
            worker.DoWork += delegate(object sender, DoWorkEventArgs e) {
                e.Result = UnbindUserQq(userItem);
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
        /// Callback for UnbindUserQqAsync.
        /// </summary>
        public delegate void UnbindUserQqHandler(UserItem userItem);

        /// <summary>
        /// 为Tel用户绑定微信
        /// </summary>
        private  static UserItem BindUserWeChat(UserItem userItem) {
            try {
                // Sends the "BindUserWeChat" action.
                return CallWebApi<UserItem>(userItem, Config.UserBindManagerApiUrl, "BindUserWeChat", Config.AppKey);
            } catch (System.Exception ex) {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }
        /// <summary>
        /// 为Tel用户绑定微信
        /// </summary>
        public static void BindUserWeChatAsync(UserItem userItem, BindUserWeChatHandler handler) {
            var worker = new BackgroundWorker();
            worker.DoWork += delegate(object sender, DoWorkEventArgs e) {
                e.Result = BindUserWeChat(userItem);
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
        /// Callback for BindUserWeChatAsync.
        /// </summary>
        public delegate void BindUserWeChatHandler(UserItem userItem);

        /// <summary>
        /// 取消微信绑定
        /// </summary>
        private  static UserItem UnbindUserWeChat(UserItem userItem) {
            try {
                // Sends the "UnbindUserWeChat" action.
                return CallWebApi<UserItem>(userItem, Config.UserBindManagerApiUrl, "UnbindUserWeChat", Config.AppKey);
            } catch (System.Exception ex) {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }
        /// <summary>
        /// 取消微信绑定
        /// </summary>
        public static void UnbindUserWeChatAsync(UserItem userItem, UnbindUserWeChatHandler handler) {
            var worker = new BackgroundWorker();
            worker.DoWork += delegate(object sender, DoWorkEventArgs e) {
                e.Result = UnbindUserWeChat(userItem);
            };
             
            worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e) {
                // The same null and exact-type filter as the other wrappers; a skipped result is
                // not reported anywhere.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem)) {
                    return;
                }
                handler.Invoke(e.Result as UserItem);
            };
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Callback for UnbindUserWeChatAsync.
        /// </summary>
        public delegate void UnbindUserWeChatHandler(UserItem userItem);
    }
}
