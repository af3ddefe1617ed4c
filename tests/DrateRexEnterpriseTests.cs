/*
 * Exercises the enterprise managers against the shared cloud server: login, the paged
 * purchasable-font list and purchase requests, licence calls, messages, client version, and the
 * signature check on the raw web API. Each manager call goes through Wait, with h.Invoke passed as
 * the completion callback, and the assertions inspect the item that Wait returns. Failures come
 * back as items whose Exception and ExceptionCode fields are set, not as thrown exceptions. Sign
 * rebuilds the request signature, so the last test can change one input at a time.
 */
using System;
using System.Linq;
using DrateRex.EnterpriseManager;
using IxleTia.Enterprise;
using IxleTia.Enum;
using syneTia;
using Xunit;
using static Tests.CloudServer;

namespace Tests
{
    /// <summary>
    /// The "cloud" collection lets xUnit supply the shared CloudServer fixture to the constructor,
    /// and it keeps these tests from running in parallel with the other classes that share that
    /// server.
    /// </summary>
    [Collection("cloud")]
    public class DrateRexEnterpriseTests
    {
        public DrateRexEnterpriseTests(CloudServer server)
        {
        }

        private static EsUserItem LogIn(string userId, string pwd) =>
            Wait<EsUserItem>(h => DrateRex.ESManager.EsAuthManager.EsUserLoginAsync(new EsUserItem { UserId = userId, Pwd = pwd }, h.Invoke));

        private static EsFontList Purchasable(int page, int perPage, OrderField order) =>
            Wait<EsFontList>(h => EsFontPurchaseManager.EsPurchasableFontListAsync(new EsFontList { EnterpriseId = 1, CurrentPage = page, CountPerPage = perPage, OrderField = order }, h.Invoke));

        [Fact]
        public void EnterpriseUserLogin()
        {
            var user = LogIn("designer", "es-secret");
            Assert.False(user.Exception, user.ExceptionMessage);
            Assert.Equal(1, user.EnterpriseId);
            // The same user with a wrong password must fail with 007001, while user "former" with
            // the password that works for "designer" must get 007008.
            Assert.Equal("007001", LogIn("designer", "guess").ExceptionCode);
            Assert.Equal("007008", LogIn("former", "es-secret").ExceptionCode);
        }

        [Fact]
        public void PurchaseRequestShowsOnNextList()
        {
            var total = Purchasable(1, 1, OrderField.NONE).TotalCount;
            // Halving and rounding up makes two pages hold every font. For example, total 5 gives
            // perPage 3 and pages of 3 and 2, and total 4 gives pages of 2 and 2, so page 3 must
            // be empty.
            var perPage = (total + 1) / 2;
            var first = Purchasable(1, perPage, OrderField.ABC_ORDER);
            var second = Purchasable(2, perPage, OrderField.ABC_ORDER);
            Assert.Equal(total, first.List.Count + second.List.Count);
            var names = first.List.Concat(second.List).Select(f => f.ProductName).ToList();
            // ABC_ORDER must sort by product name in ordinal order across the page boundary, so
            // the joined names must equal their own ordinal sort.
            Assert.Equal(names.OrderBy(n => n, StringComparer.Ordinal), names);
            Assert.Empty(Purchasable(3, perPage, OrderField.ABC_ORDER).List);
            Assert.Equal(new[] { 1, 2 }, Purchasable(1, 2, OrderField.NONE).List.Select(f => f.Id));

            // First throws if every font on page 2 has already been requested, so the data needs
            // at least one unrequested font there.
            var font = second.List.First(f => !f.IsPurchaseRequested);
            var request = Wait<EsFontPurchaseRequestItem>(h => EsFontPurchaseManager.EsAddEsFontPurchaseRequestAsync(new EsFontPurchaseRequestItem { EnterpriseId = 1, FontId = font.Id }, h.Invoke));
            Assert.False(request.Exception, request.ExceptionMessage);
            // Reading page 2 again works because a request does not change the name order, so the
            // font stays on that page.
            Assert.True(Purchasable(2, perPage, OrderField.ABC_ORDER).List.Single(f => f.Id == font.Id).IsPurchaseRequested);
            var refused = Wait<EsFontPurchaseRequestItem>(h => EsFontPurchaseManager.EsAddEsFontPurchaseRequestAsync(new EsFontPurchaseRequestItem { EnterpriseId = 9, FontId = font.Id }, h.Invoke));
            Assert.Equal("007006", refused.ExceptionCode);
        }

        [Fact]
        public void LicenceRequestsAreRefused()
        {
            // The three list calls must return 000000, and adding or removing an activation of
            // font 1 must return 007010 and 007011.
            Assert.Equal("000000", Wait<EsFontList>(h => EsFontAuthManager.EsAuthFontListAsync(new EsFontList { EnterpriseId = 1 }, h.Invoke)).ExceptionCode);
            Assert.Equal("000000", Wait<EsFontList>(h => EsFontSearchManager.EsFontSearchListAsync(new EsFontSearchItem { EnterpriseId = 1, SearchKey = "Sans" }, h.Invoke)).ExceptionCode);
            Assert.Equal("000000", Wait<EsFontAuthRangeList>(h => EsDictionaryManager.GetEsFontAuthRangeListAsync(new EsFontAuthRangeItem { EnterpriseId = 1 }, h.Invoke)).ExceptionCode);
            Assert.Equal("007010", Wait<EsFontActivateItem>(h => EsFontActivateManager.EsAddEsFontActivateAsync(new EsFontActivateItem { EnterpriseId = 1, FontId = 1 }, h.Invoke)).ExceptionCode);
            Assert.Equal("007011", Wait<EsFontActivateItem>(h => EsFontActivateManager.EsRemoveFontActivateAsync(new EsFontActivateItem { EnterpriseId = 1, FontId = 1 }, h.Invoke)).ExceptionCode);
        }

        [Fact]
        public void MessagesAndLatestVersion()
        {
            var messages = Wait<EsMessageList>(h => EMessageManager.EsMessageListAsync(new EsMessageItem { EnterpriseId = 1 }, h.Invoke));
            Assert.Equal("Licence renewal due.", messages.List.Single().Content);
            Assert.True(Wait<EsMessageLogItem>(h => EMessageManager.EsAddEsMessageLogAsync(new EsMessageLogItem { EnterpriseId = 1, DiskSn = "D" }, h.Invoke)).Id > 0);
            Assert.Equal("2.1.0", Wait<EsClientVersionItem>(h => EsClientVersionManager.EsGetLatestClientVersionItemAsync(new EsClientVersionItem { PlatformId = 0 }, h.Invoke)).Version);
        }

        /// <summary>
        /// MD5 of the app key, then "appid=YOUR_APP_ID&amp;method=" plus operation plus
        /// "&amp;timestamp=" plus timestamp, then the key again; for EsMessageList at 1500 the
        /// middle reads appid=YOUR_APP_ID&amp;method=EsMessageList&amp;timestamp=1500.
        /// </summary>
        private static string Sign(string operation, string timestamp) =>
            Md5Coder.Md5("YOUR_APP_KEY" + "appid=YOUR_APP_ID&method=" + operation + "&timestamp=" + timestamp + "YOUR_APP_KEY");

        [Fact]
        public void SignAndHeadersAreChecked()
        {
            var url = CloudServer.Url + "/es/EsMessageListApiUrl";
            // The header always sends Timestamp 1500; only the operation and timestamp fed into
            // Sign, and DiskSn, vary between calls.
            Func<string, string, string, EsMessageList> send = (operation, signedStamp, diskSn) => BaseClient.CallEsWebApi<EsMessageList>(new EsMessageItem { EnterpriseId = 1 }, url,
                new EsCommonParamModel { PlatformId = "0", ClientVersion = "1.0", DiskSn = diskSn, Appid = "YOUR_APP_ID", Timestamp = "1500", Sign = Sign(operation, signedStamp) });
            Assert.False(send("EsMessageList", "1500", "D").Exception);
            // A signature made for another method, or over 1501 while the header says 1500, must
            // fail with 000002; a blank DiskSn with a valid signature must fail with 000004.
            Assert.Equal("000002", send("AddEsMessageLog", "1500", "D").ExceptionCode);
            Assert.Equal("000002", send("EsMessageList", "1501", "D").ExceptionCode);
            Assert.Equal("000004", send("EsMessageList", "1500", " ").ExceptionCode);
        }
    }
}
