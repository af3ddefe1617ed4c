/*
 * Holds the enterprise app credentials, the base server address and the endpoint URLs, and builds
 * the timestamp and signature that every enterprise request carries. The endpoint URLs are read
 * once, at type initialization, by appending paths from an embedded resource to ServerUrl.
 * GetTimeStamp and then GenerateSign are called once per request by the manager classes; the sign
 * covers the timestamp that GetTimeStamp last gave the calling thread.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.Resources;
using syneTia;

namespace DrateRex.EnterpriseManager
{
    /// <summary>
    /// 企业ABO系统公共参数
    /// </summary>
    internal static class EsConfig
    {
        /// <summary>
        /// 基础企业助手应用参数AppKey: 与'企业Abo管理系统'的AppKey参数一致.
        /// </summary>
        public static readonly String AppKey = "YOUR_APP_KEY";
        /// <summary>
        /// 基础企业助手应用参数Appid: 与'企业Abo管理系统'的Appid参数一致.
        /// </summary>
        public static readonly String Appid = "YOUR_APP_ID";

        public static readonly String ServerUrl = ConfigurationManager.AppSettings["ServerUrl"] ?? "http://203.0.113.10";
        /// <summary>
        /// The timestamp that GetTimeStamp last gave this thread's request, which the sign covers.
        /// </summary>
        [ThreadStatic]
        private static string _timeStamp;
        /// <summary>
        /// Places the query-style text between two copies of AppKey and hashes it with
        /// Md5Coder.Md5, taking the timestamp just given to the request; with key K, id A, method M
        /// and timestamp 1500, the hashed text is "Kappid=A&amp;method=M&amp;timestamp=1500K".
        /// </summary>
        public static string GenerateSign(string methodName)
        {
            string signedValue = AppKey + "appid=" + Appid + "&method=" + methodName + "&timestamp=" + (_timeStamp ?? GetTimeStamp()) +
                                 AppKey;
            return Md5Coder.Md5(signedValue);
        }
        public static string GetTimeStamp()
        {
            var startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
            // Ticks are 100 ns, so dividing by TicksPerMillisecond (10000) gives milliseconds. Because the epoch is
            // converted to local time, both sides of the subtraction are local. For example, 1.5 s
            // past it is 15,000,000 ticks, which yields "1500".
            var time = (DateTime.Now.Ticks - startTime.Ticks) / TimeSpan.TicksPerMillisecond;
            return _timeStamp = time.ToString();
        }
        /// <summary>
        /// Static fields initialize in textual order, so this field and ServerUrl must stay above
        /// the URL fields; placed after them, it would still be null when they run and type
        /// initialization would fail. A missing entry returns null, and the concatenation then
        /// yields just ServerUrl.
        /// </summary>
        static readonly ResourceManager ESHFApiUrlRm = new ResourceManager("DrateRex.ResourcesES",
            Assembly.GetExecutingAssembly());
        /// <summary>
        ///  企业用户登录接口Url
        /// </summary>
        public static readonly string EsAuthUserLoginApiUrl = ServerUrl + ESHFApiUrlRm.GetString("EsAuthUserLoginApiUrl");
        /// <summary>
        ///  企业已授权字体方案列表接口Url
        /// </summary>
        public static readonly string EsAuthFontListApiUrl = ServerUrl + ESHFApiUrlRm.GetString("EsAuthFontListApiUrl");
        /// <summary>
        ///  企业可购字体方案列表接口Url
        /// </summary>
        public static readonly string EsPurchasableFontListApiUrl = ServerUrl + ESHFApiUrlRm.GetString("EsPurchasableFontListApiUrl");
        /// <summary>
        ///  企业已授权字体方案，在线字体库搜索接口Url
        /// </summary>
        public static readonly string EsFontSearchListApiUrl = ServerUrl + ESHFApiUrlRm.GetString("EsFontSearchListApiUrl");
        /// <summary>
        ///  企业Abo最新客户端版本接口Url
        /// </summary>
        public static readonly string EsLatestClientVersionApiUrl = ServerUrl + ESHFApiUrlRm.GetString("EsLatestClientVersionApiUrl");
        /// <summary>
        ///  企业字体激活记录添加接口Url
        /// </summary>
        public static readonly string EsAddEsFontActivateApiUrl = ServerUrl + ESHFApiUrlRm.GetString("EsAddEsFontActivateApiUrl");
        /// <summary>
        ///  企业已授权的清除字体激活接口Url
        /// </summary>
        public static readonly string EsRemoveEsFontActivateApiUrl = ServerUrl + ESHFApiUrlRm.GetString("EsRemoveEsFontActivateApiUrl");
        /// <summary>
        ///  企业已授权的字体范围：英文（拉丁）|简体中文|繁体中文|日文|韩文|特殊汉字|符号等
        /// </summary>
        public static readonly string EsFontAuthRangeListApiUrl = ServerUrl + ESHFApiUrlRm.GetString("EsFontAuthRangeListApiUrl");

        /// <summary>
        /// 企业公告消息列表接口Url
        /// </summary>
        public static readonly string EsMessageListApiUrl = ServerUrl + ESHFApiUrlRm.GetString("EsMessageListApiUrl");

        /// <summary>
        ///  企业公告消息日志添加
        /// </summary>
        public static readonly string EsAddEsMessageLogApiUrl = ServerUrl + ESHFApiUrlRm.GetString("EsAddEsMessageLogApiUrl");

        /// <summary>
        ///  企业字体方案字体列表添加购买请求
        /// </summary>
        public static readonly string EsAddEsFontPurchaseRequestApiUrl = ServerUrl + ESHFApiUrlRm.GetString("EsAddEsFontPurchaseRequestApiUrl");
    }
}
