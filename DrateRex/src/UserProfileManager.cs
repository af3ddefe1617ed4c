/*
 * Wraps the profile operations of the cloud account service: reading third-party binding state,
 * updating the profile, uploading a photo and fetching a profile by Guid. Each operation posts the
 * caller's UserItem to the shared profile URL with its own operation name and no common
 * parameters, then an Async twin runs it on a BackgroundWorker and passes the resulting UserItem
 * to a typed callback. Most operations turn exceptions into error UserItems, but GetUserBindState
 * is public and lets exceptions propagate, so its callers must handle them.
 */
using DrateRex;
using IxleTia;
using syneTia;
using System;
using System.ComponentModel;

namespace DrateRex
{
    /// <summary>
    /// 用户资料管理器->客户端调用接口相关
    /// </summary>
    public class UserProfileManager : BaseClient
    {
        /// <summary>
        /// 获取指定Guid的帐户的第三方绑定状态
        /// </summary>
        public static UserItem GetUserBindState(UserItem userItem)
        {
            // Public and synchronous, so it can be called directly on the current thread as well
            // as through GetUserBindStateAsync.
            try
            {
                return CallWebApi<UserItem>(userItem, Config.UserProfileManagerApiUrl,"GetUserBindState",Config.AppKey,null);
            }
            catch (Exception ex)
            {
                // Unlike the other operations here, no error UserItem is built; the exception
                // reaches the caller, and inside GetUserBindStateAsync it reaches the
                // BackgroundWorker, whose completion hands it on as an error UserItem.
                throw ex;
            }
        }

        /// <summary>
        /// 获取指定Guid的帐户的第三方绑定状态
        /// </summary>
        public static void GetUserBindStateAsync(UserItem userItem, GetUserBindStateHandler handler)
        {
            var bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                // Any exception thrown here is captured by the BackgroundWorker as the completion
                // error rather than stored as a result.
                e.Result = GetUserBindState(userItem);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler((sender, e) =>
            {
                var result = e.Error != null ? new UserItem(true, e.Error.Message) : e.Result;
                if (handler == null || result == null || result.GetType() != typeof(UserItem))
                    return;

                handler(result as UserItem);
            });
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Callback for GetUserBindStateAsync; it receives the binding state as a UserItem.
        /// </summary>
        public delegate void GetUserBindStateHandler(UserItem userItem);

        /// <summary>
        /// 更新用户资料
        /// </summary>
        /// <param name="userItem">用户实体，必填字段（Guid）</param>
        private static UserItem UpdateUserItem(UserItem userItem)
        {
            try
            {
                // The item must carry the Guid of the account to update; whatever else it holds is
                // sent as the new profile data.
                return CallWebApi<UserItem>(userItem, Config.UserProfileManagerApiUrl, "UpdateUserItem", Config.AppKey, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // The returned error item carries only the failure flag and message, so the
                // caller's original profile data is not echoed back.
                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 更新用户资料
        /// </summary>
        /// <param name="userItem">用户实体，必填字段（Guid）</param>
        public static void UpdateUserItemAsync(UserItem userItem, UpdateUserItemHandler handler)
        {
            var bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                e.Result = UpdateUserItem(userItem);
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
        /// 更新用户资料
        /// </summary>
        public delegate void UpdateUserItemHandler(UserItem userItem);

        /// <summary>
        /// 修改用户头像
        /// </summary>
        /// <param name="userItem">用户实体，必填字段（Guid，Base64StringPhotoMdm，PhotoMime）</param>
        private static UserItem UploadUserPhoto(UserItem userItem)
        {
            try
            {
                // The photo travels inside the UserItem as a Base64 string with its MIME type, so
                // upload size is bounded by what the request helper and server accept.
                return CallWebApi<UserItem>(userItem, Config.UserProfileManagerApiUrl, "UploadUserPhoto", Config.AppKey, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 修改用户头像
        /// </summary>
        /// <param name="userItem">用户实体，必填字段（Guid，Base64StringPhotoMdm，PhotoMime）</param>
        public static void UploadUserPhotoAsync(UserItem userItem, UploadUserPhotoHandler handler)
        {
            var bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                e.Result = UploadUserPhoto(userItem);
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
        /// 修改用户头像
        /// </summary>
        public delegate void UploadUserPhotoHandler(UserItem userItem);

        /// <summary>
        /// 根据用户的Guid获取用户资料
        /// </summary>
        private static UserItem GetUserItemByGuid(UserItem userItem)
        {
            try
            {
                // Only the Guid on the item is needed to identify the account; the server's full
                // profile comes back as a new UserItem.
                return CallWebApi<UserItem>(userItem, Config.UserProfileManagerApiUrl, "GetUserItemByGuid", Config.AppKey, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }

        /// <param name="userItem">用户实体，必填字段(<see cref="Guid"/>/></param>
        public static void GetUserItemByGuidAsync(UserItem userItem, GetUserItemByGuidHandler handler)
        {
            var bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler((sender, e) =>
            {
                e.Result = GetUserItemByGuid(userItem);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler((sender, e) =>
            {
                // An error item from a failed fetch passes this filter too, so the handler sees
                // both found profiles and failures.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                    return;

                handler(e.Result as UserItem);
            });
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// 根据用户的Guid获取用户资料
        /// </summary>
        public delegate void GetUserItemByGuidHandler(UserItem userItem);
    }
}
