/*
 * Wraps each sign-in and session check of the cloud account service as a private synchronous call
 * plus a public Async twin that runs the call on a BackgroundWorker and hands the UserItem to a
 * typed callback. Every synchronous call sends the caller's UserItem through the inherited
 * CallWebApi or CallRestFulWebApi and turns any exception into an error UserItem built with new
 * UserItem(true, message), so callers normally see failures as data rather than exceptions. Login
 * is the single entry that picks a route from whichever credentials the UserItem carries. The
 * class keeps no state, so concurrent calls share nothing here.
 */
using IxleTia;
using syneTia;
using System;
using System.ComponentModel;

namespace DrateRex
{
    /// <summary>
    /// All members are static, so the class is used without an instance and relies only on the
    /// request helpers inherited from BaseClient.
    /// </summary>
    public class UserLoginManager : BaseClient
    {
        /// <summary>
        /// Returns at once; the sign-in route is chosen later on the worker thread by Login, and
        /// the handler is the only way to receive the outcome.
        /// </summary>
        public static void LoginAsync(UserItem userItem, CommonParamModel commonParamModel, LoginHandler handler)
        {
            var bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                // Login catches every exception itself, so the worker ends with a UserItem as its
                // result rather than an error.
                e.Result = Login(userItem, commonParamModel);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler((sender, e) =>
            {
                // The handler runs only for a non-null result whose exact runtime type is
                // UserItem, so a null handler or a null result is silently dropped. Because
                // failures come back as error UserItems, the handler must inspect the item to tell
                // success from failure.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                    return;

                handler(e.Result as UserItem);
            });
            // The worker is not stored anywhere, so the call cannot be cancelled and the
            // completion handler runs on the synchronization context captured here, such as a UI
            // thread when one is current.
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Callback for LoginAsync; it receives either the server's UserItem or an error UserItem
        /// carrying the exception message.
        /// </summary>
        public delegate void LoginHandler(UserItem userItem);

        /// <summary>
        /// Checks are made in a fixed order and the first match wins. Example: an item with Tel
        /// "138…", Email set and Pwd set goes to LoginByTel and never tries e-mail; an item with
        /// Email and Pwd but blank Tel goes to LoginByEmail; an item with no password and no open
        /// ids falls through to Trial.
        /// </summary>
        private static UserItem Login(UserItem userItem, CommonParamModel commonParamModel)
        {
            try
            {
                // Phone and e-mail routes both need a non-blank Pwd; with a blank Pwd the item
                // skips both and is judged only by its open ids, then by Trial.
                if (!string.IsNullOrWhiteSpace(userItem.Tel) && !string.IsNullOrWhiteSpace(userItem.Pwd))
                    return LoginByTel(userItem,commonParamModel);
                else if (!string.IsNullOrWhiteSpace(userItem.Email) && !string.IsNullOrWhiteSpace(userItem.Pwd))
                    return LoginByEmail(userItem,commonParamModel);
                else if (!string.IsNullOrWhiteSpace(userItem.QqOpenId))
                    return LoginByThirdParty(userItem,commonParamModel);
                else if (!string.IsNullOrWhiteSpace(userItem.WeChatOpenId))
                    return LoginByThirdParty(userItem, commonParamModel);
                else if(!string.IsNullOrWhiteSpace(userItem.ZbjOpenId))
                    return LoginByThirdParty(userItem, commonParamModel);
                else
                    return Trial(userItem, commonParamModel);
            }
            catch (Exception ex)
            {
                // Reached when userItem itself is null, since reading Tel throws before any route
                // is chosen, or when a route method lets an exception escape.
                Console.WriteLine(ex);
                // The message of the caught exception becomes the error text of the returned item,
                // so a null userItem yields an error UserItem rather than a thrown exception.
                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 根据手机号码登录账户
        /// </summary>
        /// <param name="userItem">包含了手机号信息的实体</param>
        public delegate void LoginByTelHandler(UserItem userItem);

        /// <summary>
        /// 根据手机号码登录账户
        /// </summary>
        public static void LoginByTelAsync(UserItem userItem, CommonParamModel commonParamModel, LoginByTelHandler handler)
        {
            var bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                e.Result = LoginByTel(userItem, commonParamModel);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler((sender, e) =>
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                    return;

                handler(e.Result as UserItem);
            });
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Unlike its sibling routes this one does not write the exception to the console before
        /// wrapping it.
        /// </summary>
        private static UserItem LoginByTel(UserItem userItem, CommonParamModel commonParamModel)
        {
            try
            {
                // All CallWebApi routes share the login URL and app key and differ only in the
                // operation name passed as the third argument.
                return CallWebApi<UserItem>(userItem, Config.UserLoginManagerApiUrl, "LoginByTel", Config.AppKey,commonParamModel);
            }
            catch (Exception ex)
            {
                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// Used both by Login when Email and Pwd are set but Tel is blank and by LoginByEmailAsync
        /// directly.
        /// </summary>
        private static UserItem LoginByEmail(UserItem userItem, CommonParamModel commonParamModel)
        {
            try
            {
                return CallWebApi<UserItem>(userItem, Config.UserLoginManagerApiUrl, "LoginByEmail", Config.AppKey,commonParamModel);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// Callback for LoginByEmailAsync with the same success-or-error UserItem contract as
        /// LoginHandler.
        /// </summary>
        public delegate void LoginByEmailHandler(UserItem userItem);

        public static void LoginByEmailAsync(UserItem userItem, CommonParamModel commonParamModel, LoginByEmailHandler handler)
        {
            var bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                e.Result = LoginByEmail(userItem, commonParamModel);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler((sender, e) =>
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                    return;

                handler(e.Result as UserItem);
            });
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// 通过正北镜账号登陆 或 通过正北镜账号自动注册到云客户端 修饰词: LoginOrRegisterByZbj
        /// </summary>
        /// <param name="userItem">用户实体，必填字段(<see cref="UserItem"/>.正北镜/>.OpenId)</param>
        /// <param name="commonParamModel">接口访问公参</param>
        private static UserItem LoginByZbj(UserItem userItem, CommonParamModel commonParamModel)
        {
            try
            {
                return CallWebApi<UserItem>(userItem, Config.UserLoginManagerApiUrl, "LoginByZbj", Config.AppKey,commonParamModel);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 通过正北镜账号登陆 或 通过正北镜账号自动注册到云客户端 修饰词:LoginOrRegisterByZbjAsync
        /// </summary>
        /// <param name="userItem">用户实体，必填字段(<see cref="UserItem"/>.正北镜/>.OpenId)</param>
        /// <param name="commonParamModel">接口访问公参</param>
        /// <param name="handler">回调方法</param>
        public static void LoginByZbjAsync(UserItem userItem, CommonParamModel commonParamModel, LoginByZbjHandler handler)
        {
            var bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                e.Result = LoginByZbj(userItem, commonParamModel);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler((sender, e) =>
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                    return;

                handler(e.Result as UserItem);
            });
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Callback for LoginByZbjAsync; gets the server's UserItem or an error item.
        /// </summary>
        public delegate void LoginByZbjHandler(UserItem userItem);

        /// <summary>
        /// 试用 修饰词:Trial
        /// </summary>
        /// <param name="userItem">用户实体，必填字段(<see cref="UserItem"/>.<see cref="UserItem"/>.Guid)</param>
        /// <param name="commonParamModel">接口访问公参</param>
        private static UserItem Trial(UserItem userItem, CommonParamModel commonParamModel)
        {
            try
            {
                // Calls CallRestFulWebApi with a dedicated trial URL and no operation name, unlike
                // the login routes that share one URL.
                return CallRestFulWebApi<UserItem>(userItem, Config.UserTrialApiUrl, Config.AppKey, commonParamModel);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 试用 修饰词:TrialAsync
        /// </summary>
        public static void TrialAsync(UserItem userItem, CommonParamModel commonParamModel, TrialHandler handler)
        {
            var bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                e.Result = Trial(userItem, commonParamModel);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler((sender, e) =>
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                    return;

                handler(e.Result as UserItem);
            });
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// 试用 修饰词:TrialAsync
        /// </summary>
        public delegate void TrialHandler(UserItem userItem);

        /// <summary>
        /// 第三方账户登录
        /// </summary>
        /// <param name="userItem">用户资料实体<see cref="UserItem"/>,第三账户登录必填字段(<see cref="UserItem"/>.OpenId,<see cref="UserItem"/>.OpenIdType)</param>
        private static UserItem LoginByThirdParty(UserItem userItem, CommonParamModel commonParamModel)
        {
            try
            {
                // The same operation serves Qq, WeChat and Zbj open ids, so which id is filled on
                // the item is what tells them apart in the request.
                return CallWebApi<UserItem>(userItem, Config.UserLoginManagerApiUrl, "LoginByThirdParty", Config.AppKey,commonParamModel);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 回调方法
        /// </summary>
        public delegate void LoginByThirdPartyHandler(UserItem userItem);

        public static void LoginByThirdPartyAsync(UserItem userItem, CommonParamModel commonParamModel, LoginByThirdPartyHandler handler)
        {
            var bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                e.Result = LoginByThirdParty(userItem,commonParamModel);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler((sender, e) =>
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                    return;

                handler(e.Result as UserItem);
            });
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// 检测指定登录IP的账号是否重复登录 修饰词:DetectsUserReloginByIP
        /// </summary>
        private static UserItem DetectsUserReloginByIP(UserItem userItem, CommonParamModel commonParamModel)
        {
            try
            {
                // Like Trial, this check goes through CallRestFulWebApi with its own URL and sends
                // the whole UserItem as the request.
                return CallRestFulWebApi<UserItem>(userItem, Config.UserLoginManager_DetectsUserReloginByIPApiUrl, Config.AppKey,commonParamModel);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// Callback for DetectsUserReloginByIPAsync; the returned UserItem carries the server's
        /// answer or the error text.
        /// </summary>
        public delegate void DetectsUserReloginByIHandler(UserItem userItem);

        public static void DetectsUserReloginByIPAsync(UserItem userItem, CommonParamModel commonParamModel, DetectsUserReloginByIHandler handler)
        {
            var bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                e.Result = DetectsUserReloginByIP(userItem, commonParamModel);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler((sender, e) =>
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                    return;

                handler(e.Result as UserItem);
            });
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// 通过Qq账号登陆 或 通过Qq账号自动注册到云客户端 修饰词：LoginOrRegisterByQq
        /// </summary>
        private static UserItem LoginByQq(UserItem userItem)
        {
            try
            {
                // Passes null for the common parameters, so this route takes no CommonParamModel
                // from the caller, unlike the routes reached through Login.
                return CallWebApi<UserItem>(userItem, Config.UserLoginManagerApiUrl, "LoginByQq", Config.AppKey,null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 通过Qq账号登陆 或 通过Qq账号自动注册到云客户端 修饰词：LoginOrRegisterByQq
        /// </summary>
        public static void LoginByQqAsync(UserItem userItem, LoginByQqHandler handler)
        {
            var bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                e.Result = LoginByQq(userItem);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler((sender, e) =>
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                    return;

                handler(e.Result as UserItem);
            });
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// 通过Qq账号登陆 或 通过Qq账号自动注册到云客户端 修饰词：LoginOrRegisterByQq 回调方法
        /// </summary>
        public delegate void LoginByQqHandler(UserItem userItem);

        /// <summary>
        /// 通过微信账号登陆 或 通过微信账号自动注册到云客户端 修饰词：LoginOrRegisterByWeChat
        /// </summary>
        private static UserItem LoginByWeChat(UserItem userItem)
        {
            try
            {
                // Also sends null common parameters; the operation name is the only difference
                // from LoginByQq.
                return CallWebApi<UserItem>(userItem, Config.UserLoginManagerApiUrl, "LoginByWeChat", Config.AppKey, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 通过微信账号登陆 或 通过微信账号自动注册到云客户端 修饰词：LoginOrRegisterByWeChat
        /// </summary>
        public static void LoginByWeChatAsync(UserItem userItem, LoginByWeChatHandler handler)
        {
            var bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                e.Result = LoginByWeChat(userItem);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler((sender, e) =>
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                    return;

                handler(e.Result as UserItem);
            });
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// 通过微信账号登陆 或 通过微信账号自动注册到云客户端 修饰词：LoginOrRegisterByWeChat
        /// </summary>
        public delegate void LoginByWeChatHandler(UserItem userItem);

        /// <summary>
        /// 通过试用账户登陆 修饰词：LoginOrRegisterByTrial
        /// </summary>
        /// <param name="userItem">用户对象</param>
        private static UserItem LoginByTrial(UserItem userItem)
        {
            try
            {
                // Separate from Trial: this one uses the shared login URL with an operation name
                // and null common parameters, while Trial uses its own URL through
                // CallRestFulWebApi.
                return CallWebApi<UserItem>(userItem, Config.UserLoginManagerApiUrl, "LoginByTrial", Config.AppKey, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 通过试用账户登陆 修饰词：LoginOrRegisterByTrial
        /// </summary>
        /// <param name="userItem">用户对象</param>
        public static void LoginByTrialAsync(UserItem userItem, LoginByTrialHandler handler)
        {
            var bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                e.Result = LoginByTrial(userItem);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler((sender, e) =>
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                    return;

                handler(e.Result as UserItem);
            });
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// 通过试用账户登陆 修饰词：LoginOrRegisterByTrial 回调方法
        /// </summary>
        public delegate void LoginByTrialHandler(UserItem userItem);
    }
}
