using System.Configuration;
using System.Reflection;
using System.Resources;

namespace DrateRex
{
    /// <summary>
    /// 项目资源访问地址的配置类
    /// </summary>
    internal static class Config
    {
        /// <summary>
        /// 当前应用
        /// </summary>
        public static readonly string AppKey = "YOUR_APP_KEY";

        /// <summary>
        /// 服务器地址: 调用程序 appSettings 的 ServerUrl, 缺省为下列地址
        /// </summary>
        public static readonly string ServerUrl = ConfigurationManager.AppSettings["ServerUrl"] ?? "http://203.0.113.10";

        /// <summary>
        /// ApiUrl资源文件
        /// </summary>
        private static readonly ResourceManager ApiUrlRm = new ResourceManager("DrateRex.Resources", Assembly.GetExecutingAssembly());

        /// <summary>
        /// 管理员用户管理器访问地址
        /// </summary>
        public static readonly string AdminUserManagerUrl = ServerUrl + ApiUrlRm.GetString("AdminUserManagerUrl");

        /// <summary>
        /// 授权客户端管理器访问地址
        /// </summary>
        public static string AuthClientManagerUrl = ServerUrl + ApiUrlRm.GetString("AuthClientManagerUrl");

        /// <summary>
        /// 客户端操作管理器访问地址
        /// </summary>
        public static readonly string ClientOperaManagerApiUrl = ServerUrl + ApiUrlRm.GetString("ClientOperaManagerApiUrl");

        /// <summary>
        /// 客户端启动公告管理器访问地址
        /// </summary>
        public static readonly string ClientStartupNoticeManagerApiUrl = ServerUrl + ApiUrlRm.GetString("ClientStartupNoticeManagerApiUrl");

        /// <summary>
        /// 客户端版本管理器访问地址
        /// </summary>
        public static readonly string ClientVersionManagerApiUrl = ServerUrl + ApiUrlRm.GetString("ClientVersionManagerApiUrl");

        /// <summary>
        /// 字体激活管理器访问地址
        /// </summary>
        public static readonly string FontActivateManagerApiUrl = ServerUrl + ApiUrlRm.GetString("FontActivateManagerApiUrl");

        /// <summary>
        /// 字体应用管理器访问地址
        /// </summary>
        public static readonly string FontApplyManagerApiUrl = ServerUrl + ApiUrlRm.GetString("FontApplyManagerApiUrl");

        /// <summary>
        /// 字体收藏管理器访问地址
        /// </summary>
        public static readonly string FontCollectionManagerApiUrl = ServerUrl + ApiUrlRm.GetString("FontCollectionManagerApiUrl");

        /// <summary>
        /// 字体收藏管理器访问地址
        /// </summary>
        public static readonly string FontFavoriteManagerApiUrl = ServerUrl + ApiUrlRm.GetString("FontFavoriteManagerApiUrl");

        /// <summary>
        /// 字体分组管理器访问地址
        /// </summary>
        public static readonly string FontGroupManagerApiUrl = ServerUrl + ApiUrlRm.GetString("FontGroupManagerApiUrl");

        /// <summary>
        /// 表示样张管理器访问地址
        /// </summary>
        public static readonly string FontImageManagerApiUrl = ServerUrl + ApiUrlRm.GetString("FontImageManagerApiUrl");

        /// <summary>
        /// 字体管理器访问地址
        /// </summary>
        public static readonly string FontManagerApiUrl = ServerUrl + ApiUrlRm.GetString("FontManagerApiUrl");

        /// <summary>
        /// 字体下载管理器访问地址
        /// </summary>
        public static readonly string FontManagerUrl = ServerUrl + ApiUrlRm.GetString("FontManagerUrl");

        /// <summary>
        /// 表示字体产品管理器访问地址
        /// </summary>
        public static readonly string FontProductManagerApiUrl = ServerUrl + ApiUrlRm.GetString("FontProductManagerApiUrl");

        /// <summary>
        /// 表示字体推荐管理器访问地址
        /// </summary>
        public static readonly string FontRecommendManagerApiUrl = ServerUrl + ApiUrlRm.GetString("FontRecommendManagerApiUrl");

        /// <summary>
        /// 表示字体分类管理器访问地址
        /// </summary>
        public static readonly string FontTagManagerApiUrl = ServerUrl + ApiUrlRm.GetString("FontTagManagerApiUrl");

        /// <summary>
        /// 表示热门字体管理器访问地址
        /// </summary>
        public static readonly string HotFontManagerApiUrl = ServerUrl + ApiUrlRm.GetString("HotFontManagerApiUrl");

        /// <summary>
        /// 表示最新字体管理器访问地址
        /// </summary>
        public static readonly string NewlyFontManagerApiUrl = ServerUrl + ApiUrlRm.GetString("NewlyFontManagerApiUrl");

        /// <summary>
        /// OEM管理器访问地址
        /// </summary>
        public static readonly string OemManagerApiUrl = ServerUrl + ApiUrlRm.GetString("OemManagerApiUrl");

        /// <summary>
        /// 官方字体管理器访问地址
        /// </summary>
        public static readonly string OfficialFontManagerApiUrl = ServerUrl + ApiUrlRm.GetString("OfficialFontManagerApiUrl");

        /// <summary>
        /// 手机号码前缀管理器访问地址
        /// </summary>
        public static readonly string PhoneNumberPrefixManagerApiUrl = ServerUrl + ApiUrlRm.GetString("PhoneNumberPrefixManagerApiUrl");

        /// <summary>
        /// 私有字体管理器访问地址
        /// </summary>
        public static readonly string PrivateFontManagerApiUrl = ServerUrl + ApiUrlRm.GetString("PrivateFontManagerApiUrl");

        /// <summary>
        /// 搜索管理器访问地址
        /// </summary>
        public static readonly string SearchManagerApiUrl = ServerUrl + ApiUrlRm.GetString("SearchManagerApiUrl");

        /// <summary>
        /// 短信凭据管理器访问地址
        /// </summary>
        public static readonly string SmsTokenManagerApiUrl = ServerUrl + ApiUrlRm.GetString("SmsTokenManagerApiUrl");

        /// <summary>
        /// 用户URL地址管理器访问地址
        /// </summary>
        public static readonly string UrlManagerApiUrl = ServerUrl + ApiUrlRm.GetString("UrlManagerApiUrl");

        /// <summary>
        /// 用户送达率统计管理器访问地址
        /// </summary>
        public static readonly string UserArrivalRateStatisticsApiUrl = ServerUrl + ApiUrlRm.GetString("UserArrivalRateStatisticsApiUrl");

        /// <summary>
        /// 用户通过邮箱认证管理器访问地址
        /// </summary>
        public static readonly string UserAuthEmailManagerApiUrl = ServerUrl + ApiUrlRm.GetString("UserAuthEmailManagerApiUrl");

        /// <summary>
        /// 用户通过短信认证管理器访问地址
        /// </summary>
        public static readonly string UserAuthSmsManagerApiUrl = ServerUrl + ApiUrlRm.GetString("UserAuthSmsManagerApiUrl");

        /// <summary>
        /// 用户绑定管理器访问地址
        /// </summary>
        public static readonly string UserBindManagerApiUrl = ServerUrl + ApiUrlRm.GetString("UserBindManagerApiUrl");

        /// <summary>
        /// 用户注销管理器访问地址
        /// </summary>
        public static readonly string UserCloseManagerApiUrl = ServerUrl + ApiUrlRm.GetString("UserCloseManagerApiUrl");

        /// <summary>
        /// 用户登录管理器访问地址
        /// </summary>
        public static readonly string UserLoginManagerApiUrl = ServerUrl + ApiUrlRm.GetString("UserLoginManagerApiUrl");

        /// <summary>
        /// 用户资料管理器访问地址
        /// </summary>
        public static readonly string UserProfileManagerApiUrl = ServerUrl + ApiUrlRm.GetString("UserProfileManagerApiUrl");

        /// <summary>
        /// 用户注册管理器访问地址
        /// </summary>
        public static readonly string UserRegisterManagerApiUrl = ServerUrl + ApiUrlRm.GetString("UserRegisterManagerApiUrl");

        /// <summary>
        /// 会员授权管理器访问地址
        /// </summary>
        public static readonly string MemberShipManagerFreeTrialMemberApiUrl = ServerUrl + ApiUrlRm.GetString("MemberShipManagerFreeTrialMemberApiUrl");

        /// <summary>
        /// 会员授权管理器访问地址
        /// </summary>
        public static readonly string MemberShipManagerGetMembershipInfoApiUrl = ServerUrl + ApiUrlRm.GetString("MemberShipManagerGetMembershipInfoApiUrl");

        /// <summary>
        /// 效果字体管理器访问地址
        /// </summary>
        public static readonly string FontEffectManagerApiUrl = ServerUrl + ApiUrlRm.GetString("FontEffectManagerApiUrl");
        /// <summary>
        /// 推荐效果字体管理器访问地址
        /// </summary>
        public static readonly string FontRecommendEffectManagerApiUrl = ServerUrl + ApiUrlRm.GetString("FontRecommendEffectManagerApiUrl");
        /// <summary>
        /// 收藏效果字体管理器访问地址
        /// </summary>
        public static readonly string CollectEffectFontManagerApiUrl = ServerUrl + ApiUrlRm.GetString("CollectEffectFontManagerApiUrl");
        /// <summary>
        /// 删除收藏效果字体管理器访问地址
        /// </summary>
        public static readonly string CancelCollectEffectFontManagerApiUrl = ServerUrl + ApiUrlRm.GetString("CancelCollectEffectFontManagerApiUrl");

        /// <summary>
        /// 用户中心地址访问地址
        /// 用户中心地址被检测是否异地登录访问地址
        /// </summary>
        public static readonly string UserLoginManager_DetectsUserReloginByIPApiUrl = ServerUrl + ApiUrlRm.GetString("UserLoginManager_DetectsUserReloginByIPApiUrl");

        /// <summary>
        /// 方案字体的分享管理器访问地址
        /// </summary>
        public static readonly string FontManager_GetShareQrCodeApiUrl = ServerUrl + ApiUrlRm.GetString("FontManager_GetShareQrCodeApiUrl");

        /// <summary>
        /// URL地址管理器ApiUrl
        /// </summary>
        public static readonly string UrlManagerGetUserCenterUrlListApiUrl = ServerUrl + ApiUrlRm.GetString("UrlManagerGetUserCenterUrlListApiUrl");

        /// <summary>
        /// 获取URL地址
        /// </summary>
        public static readonly string UrlManagerGetCommonUrlListUrl = ServerUrl + ApiUrlRm.GetString("UrlManagerGetCommonUrlListUrl");
        /// <summary>
        /// 客户端消息管理器MessageItem访问地址
        /// </summary>
        public static readonly string ClientMessageManagerMessageItemApiUrl = ServerUrl + ApiUrlRm.GetString("ClientMessageManagerMessageItemApiUrl");
        /// <summary>
        /// 客户端消息管理器AddUserMessageRecordItem访问地址
        /// </summary>
        public static readonly string ClientMessageManagerAddUserMessageRecordItemApiUrl = ServerUrl + ApiUrlRm.GetString("ClientMessageManagerAddUserMessageRecordItemApiUrl");
        /// <summary>
        /// 试用管理器访问
        /// </summary>
        public static readonly string UserTrialApiUrl =ServerUrl+ ApiUrlRm.GetString("UserTrialApiUrl"); 
        
    }
}
