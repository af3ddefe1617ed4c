/*
 * Sends an admin login request by passing the given item to the inherited CallService with the
 * configured admin URL and the "Login" operation name.
 */
using IxleTia;
using syneTia;

namespace DrateRex
{
    /// <summary>
    /// 管理员用户管理类
    /// </summary>
    public class AdminUserManager : BaseClient
    {
        /// <summary>
        /// 管理员登录
        /// </summary>
        /// <param name="adminUserItem">用于登录的adminUserItem</param> 
        public static AdminUserItem Login(AdminUserItem adminUserItem)
        {
            return CallService<AdminUserItem>(adminUserItem, Config.AdminUserManagerUrl, "Login");
        }
    }
}
