/*
 * Checks the consumer font managers against the shared cloud server: the combined client font
 * list, private uploads and previews, favorites, groups, the catalogue, usage ranking, effects,
 * client records, version history and messages. Each test creates its own user through NewUser, so
 * per-user state from other tests cannot leak into its assertions, while catalogue rows and usage
 * counts are shared across tests. Font lists are built as id-only items through Fonts and the Also
 * extension. A separate non-parallel collection swaps the process-wide web proxy to check that the
 * Async calls report a network failure to their handlers instead of throwing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using DrateRex;
using IxleTia;
using Xunit;
using static Tests.CloudServer;
using static Tests.DrateRexAccountTests;

namespace Tests
{
    [Collection("cloud")]
    public class DrateRexFontTests
    {
        private readonly DrateRexAccountTests _accounts;

        public DrateRexFontTests(CloudServer server)
        {
            // The account tests object is built with the same shared server instance.
            _accounts = new DrateRexAccountTests(server);
        }

        /// <summary>
        /// Login comes from DrateRexAccountTests through the static using. Each call uses a fresh
        /// QQ open id, "qq-" plus 32 hex digits from the Guid "N" format, so the user starts with
        /// no favorites, activations or groups.
        /// </summary>
        private UserItem NewUser() => Login(new UserItem { QqOpenId = "qq-" + Guid.NewGuid().ToString("N") });

        /// <summary>
        /// Fonts(1, 3) gives a FontList of two items, in that order, whose only set field is Id.
        /// </summary>
        private static FontList Fonts(params int[] ids) => new FontList().Also(ids.Select(id => new FontItem { Id = id }));

        [Fact]
        public void ClientFontListHasAllFourParts()
        {
            var user = NewUser();
            Wait<UserFontFavoriteMapItem>(h => FontFavoriteManager.AddUserFontFavoriteMapItemAsync(new UserFontFavoriteMapItem { UserGuid = user.Guid, FontList = Fonts(2) }, h.Invoke));
            Wait<UserFontActivateMapItem>(h => FontActivateManager.SetUserFontActivateMapItemAsync(new UserFontActivateMapItem { UserGuid = user.Guid, FontList = Fonts(1) }, h.Invoke));
            var group = new FontItem { IsGroup = true, ProductName = "Headings", Children = Fonts(3) };
            Wait<UserFontGroupMapItem>(h => FontGroupManager.AddUserFontGroupMapItemAsync(new UserFontGroupMapItem { UserGuid = user.Guid, FontList = new FontList { group } }, h.Invoke));
            // The font bytes are read from a system DejaVu path, so the test needs that file
            // installed; File.ReadAllBytes throws if it is missing.
            var upload = FontManager.UploadPrivateFont(new FontUploadItem
            {
                UserGuid = user.Guid, ProductName = "My Mono", ProductFileName = "mymono.ttf", Format = "ttf", Version = "1",
                FileBuffer = File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/DejaVuSansMono.ttf")
            });
            Assert.False(upload.Exception, upload.ExceptionMessage);

            // The tuple holds the full font list, then the activations, the favorites and the
            // groups, matching what was set up above.
            var info = Wait<Tuple<FontList, UserFontActivateMapItem, UserFontFavoriteMapItem, UserFontGroupMapItem>>(h => ClientFontManager.GetClientFontListAsync(user, h.Invoke));
            // Take(4) tolerates extra catalogue fonts, such as one committed by
            // CatalogueReadAndWrite, as long as the first four non-private ids are 1 to 4.
            Assert.Equal(new[] { 1, 2, 3, 4 }, info.Item1.Where(f => !f.IsPrivate).Select(f => f.Id).Take(4));
            Assert.Equal("My Mono", info.Item1.Single(f => f.IsPrivate).ProductName);
            Assert.Equal(1, info.Item2.FontList.Single().Id);
            Assert.Equal(2, info.Item3.FontList.Single().Id);
            Assert.Equal(3, info.Item4.FontList.Single().Children.Single().Id);
        }

        [Fact]
        public void UploadedFontIsPrivateAndPreviewed()
        {
            var user = NewUser();
            var upload = FontManager.UploadPersonalFont(new FontUploadItem
            {
                UserGuid = user.Guid, ProductName = "Mine", ProductFileName = "mine.ttf", Format = "ttf", Version = "1",
                FileBuffer = File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/DejaVuSerif-Bold.ttf")
            });
            Assert.True(upload.Id > 0);
            var image = Wait<FontImageItem>(h => FontImageManager.GetPrivateFontImageItemAsync(new FontImageItem { UserGuid = user.Guid, ProductId = upload.Id, PreviewText = "Mine", EmSize = 24, ForeColor = "#0000FF" }, h.Invoke));
            // The preview is fetched from its URL and decoded. It must contain more than 20
            // pure-blue pixels, which shows that ForeColor #0000FF was applied.
            using (var bitmap = new Bitmap(new MemoryStream(Download(image.PreviewUrl))))
                Assert.True(SelvoRixTests.CountPixels(bitmap, Color.Blue) > 20);
            var other = NewUser();
            // A second user asking for the first user's private font id must get an item with
            // Exception set.
            var refused = Wait<FontImageItem>(h => FontImageManager.GetPrivateFontImageItemAsync(new FontImageItem { UserGuid = other.Guid, ProductId = upload.Id, PreviewText = "x" }, h.Invoke));
            Assert.True(refused.Exception);
            var official = Wait<FontImageItem>(h => FontImageManager.GetFontImageItemAsync(new FontImageItem { ProductId = 4, PreviewText = "Cantarell", EmSize = 32 }, h.Invoke));
            // The official preview of font 4 is compared only by size with an image built locally
            // from the same text at size 32.
            using (var bitmap = new Bitmap(new MemoryStream(Download(official.PreviewUrl))))
            using (var expected = SelvoRixTests.Decode(new selvoRix.ImageBuilder.FontImageBuilder().BuildFontImageBase64String(SelvoRixTests.Otf, "Cantarell", Color.Black, Color.White, true, 32, 96)))
                Assert.Equal(expected.Size, bitmap.Size);
        }

        [Fact]
        public void FavoritesAddRemoveAndOrder()
        {
            var user = NewUser();
            var map = new UserFontFavoriteMapItem { UserGuid = user.Guid, FontList = Fonts(1, 2, 3) };
            Wait<UserFontFavoriteMapItem>(h => FontFavoriteManager.SetUserFontFavoriteMapItemAsync(map, h.Invoke));
            // Removing font 2 from favorites 1, 2, 3 must return the remaining list 1, 3 in the
            // original order.
            var removed = Wait<UserFontFavoriteMapItem>(h => FontFavoriteManager.RemoveUserFontFavoriteMapItemAsync(new UserFontFavoriteMapItem { UserGuid = user.Guid, FontList = Fonts(2) }, h.Invoke));
            Assert.Equal(new[] { 1, 3 }, removed.FontList.Select(f => f.Id));
            var order = Fonts(1, 3);
            // Fonts are returned by ascending UserOrdinal: font 3 gets 1 and font 1 gets 2, so the
            // result is 3, 1, and reading the favorites again must show that the order was stored.
            order[0].UserOrdinal = 2;
            order[1].UserOrdinal = 1;
            var ordered = Wait<UserFontFavoriteMapItem>(h => FontFavoriteManager.SetUserFontFavoriteUserOrdinalAsync(new UserFontFavoriteMapItem { UserGuid = user.Guid, FontList = order }, h.Invoke));
            Assert.Equal(new[] { 3, 1 }, ordered.FontList.Select(f => f.Id));
            var read = Wait<UserFontFavoriteMapItem>(h => FontFavoriteManager.GetUserFontFavoriteMapItemAsync(new UserFontFavoriteMapItem { UserGuid = user.Guid }, h.Invoke));
            Assert.Equal(new[] { 3, 1 }, read.FontList.Select(f => f.Id));
            var activated = Wait<UserFontActivateMapItem>(h => FontActivateManager.GetUserFontActivateMapItemAsync(new UserFontActivateMapItem { UserGuid = user.Guid }, h.Invoke));
            // Changing favorites must leave the activation list of the new user empty.
            Assert.Empty(activated.FontList);
        }

        [Fact]
        public void GroupsKeepTheirFontsWhenRenamed()
        {
            var user = NewUser();
            var guid = user.Guid;
            var added = Wait<UserFontGroupMapItem>(h => FontGroupManager.AddUserFontGroupMapItemAsync(new UserFontGroupMapItem { UserGuid = guid, FontList = new FontList { new FontItem { IsGroup = true, ProductName = "Body" } } }, h.Invoke));
            // The group is sent without an Id; the server assigns a positive one, which the later
            // calls use to address it.
            var groupId = added.FontList.Single().Id;
            Assert.True(groupId > 0);
            Wait<UserFontGroupMapItem>(h => FontGroupManager.AddUserFontGroupFontListAsync(new UserFontGroupMapItem { UserGuid = guid, FontList = new FontList { new FontItem { Id = groupId, Children = Fonts(1, 3) } } }, h.Invoke));
            var renamed = Wait<UserFontGroupMapItem>(h => FontGroupManager.RenameUserFontGroupMapItemAsync(new UserFontGroupMapItem { UserGuid = guid, FontList = new FontList { new FontItem { Id = groupId, ProductName = "Text" } } }, h.Invoke));
            Assert.Equal("Text", renamed.FontList.Single().ProductName);
            // Renaming changes only ProductName and keeps children 1 and 3.
            Assert.Equal(new[] { 1, 3 }, renamed.FontList.Single().Children.Select(f => f.Id));
            var less = Wait<UserFontGroupMapItem>(h => FontGroupManager.RemoveUserFontGroupFontListAsync(new UserFontGroupMapItem { UserGuid = guid, FontList = new FontList { new FontItem { Id = groupId, Children = Fonts(1) } } }, h.Invoke));
            Assert.Equal(3, less.FontList.Single().Children.Single().Id);
            // Set replaces the user's whole group list. The caller-supplied Id 77 is kept, and
            // group "Text" disappears because the single remaining group has Id 77.
            var replaced = Wait<UserFontGroupMapItem>(h => FontGroupManager.SetUserFontGroupMapItemAsync(new UserFontGroupMapItem { UserGuid = guid, FontList = new FontList { new FontItem { Id = 77, IsGroup = true, ProductName = "Other" } } }, h.Invoke));
            Assert.Equal(77, replaced.FontList.Single().Id);
            var gone = Wait<UserFontGroupMapItem>(h => FontGroupManager.RemoveUserFontGroupMapItemAsync(new UserFontGroupMapItem { UserGuid = guid, FontList = Fonts(77) }, h.Invoke));
            Assert.Empty(gone.FontList);
            Assert.Empty(Wait<UserFontGroupMapItem>(h => FontGroupManager.GetUserFontGroupMapItemAsync(new UserFontGroupMapItem { UserGuid = guid }, h.Invoke)).FontList);
        }

        [Fact]
        public void SystemListAndShareQrCode()
        {
            var user = NewUser();
            var saved = Wait<UserItem>(h => FontManager.SetSystemListAsync(new UserItem { Guid = user.Guid, Systems = new FontList { new FontItem { ProductName = "Arial" } } }, h.Invoke));
            Assert.Equal("Arial", saved.Systems.Single().ProductName);
            var qr = Wait<QrCodeItem>(h => FontManager.GetShareQrCodeAsync(new QrCodeItem { PlainText = "http://127.0.0.1/share/1" }, h.Invoke));
            using (var bitmap = new Bitmap(new MemoryStream(Download(qr.Url))))
            {
                Assert.Equal(bitmap.Width, bitmap.Height);
                // The side lengths must be equal, and the pixel at (33, 33), computed as 8 * 4 +
                // 1, must be opaque black.
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(8 * 4 + 1, 8 * 4 + 1).ToArgb());
            }
        }

        [Fact]
        public void CatalogueReadAndWrite()
        {
            var sets = Wait<FontSetList>(h => FontProductManager.GetFontSetListAsync(h.Invoke));
            // Sets come back in this order, so sets[1] is Cantarell; before the commit below, that
            // set holds only font 4.
            Assert.Equal(new[] { "DejaVu", "Cantarell" }, sets.Select(s => s.Name));
            var tree = Wait<FontList>(h => FontProductManager.GetZalveraFontProductTreeAsync(h.Invoke));
            Assert.Equal(3, tree.First(g => g.ProductName == "DejaVu").Children.Count);
            var cantarell = Wait<FontList>(h => FontProductManager.GetFontProductListBySetAsync(sets[1], h.Invoke));
            Assert.Equal(4, cantarell.Single().Id);
            // Commits a new face to set 2; its Id must come after the seeded fonts 1 to 4.
            var committed = FontProductManager.CommitFontItem(new FontItem { ProductName = "New Face", ProductSetId = 2, ReleaseTime = "20000101" });
            Assert.True(committed.Id > 4);
            committed.Remark = "checked";
            Assert.Equal("checked", Wait<FontItem>(h => FontProductManager.UpdateFontItemAsync(committed, h.Invoke)).Remark);
            var offline = Wait<FontItem>(h => FontProductManager.SetFontProductStatusAsync(new FontItem { Id = committed.Id, IsOnline = false }, h.Invoke));
            Assert.False(offline.IsOnline);
            // Setting the status of a font id that does not exist must return an item with
            // Exception set.
            Assert.True(Wait<FontItem>(h => FontProductManager.SetFontProductStatusAsync(new FontItem { Id = 999999 }, h.Invoke)).Exception);
            // The count of 2 holds because the new face belongs to Cantarell's set and is still
            // listed after being set offline.
            Assert.Equal(2, Wait<FontList>(h => FontProductManager.GetFontProductListBySetAsync(sets[1], h.Invoke)).Count);

            Assert.True(Wait<FontItem>(h => FontRecommendManager.GetTodayRecommendFontItemAsync(h.Invoke)).IsRecommended);
            var tags = Wait<FontTagList>(h => FontTagManager.GetFontTagListAsync(Param(), h.Invoke));
            Assert.Equal(new[] { 3 }, tags.GetFontIdListByFontTag("Serif"));
            var newly = Wait<FontList>(h => NewlyFontManager.GetNewlyFontListAsync(new FontItem { TopCount = 2 }, h.Invoke));
            Assert.Equal(new[] { 4, 2 }, newly.Select(f => f.Id));
            var collections = Wait<FontCollectionList>(h => FontCollectionManager.GetFontCollectionListAsync(new FontCollectionItem(), h.Invoke));
            // There is exactly one collection, and it holds fonts 1 and 4 in that order.
            Assert.Equal(new[] { 1, 4 }, collections.Single().FontIdList);
        }

        [Fact]
        public void HotRankingFollowsRecordedUses()
        {
            var user = NewUser();
            // Records three uses of font 3 and two of font 2, each of which must get a positive
            // Id.
            foreach (var fontId in new[] { 3, 3, 3, 2, 2 })
                Assert.True(Wait<FontApplyItem>(h => FontApplyManager.AddFontApplyItemAsync(new FontApplyItem { UserGuid = user.Guid, FontId = fontId, PlatformId = 1 }, h.Invoke)).Id > 0);
            var hot = Wait<FontList>(h => HotFontManager.GetHotFontListAsync(new FontItem { TopCount = 2 }, h.Invoke));
            // The ranking is by recorded uses, so the top two are 3 and then 2.
            Assert.Equal(new[] { 3, 2 }, hot.Select(f => f.Id));
            using (var client = new HttpClient())
            {
                // HotFontManager2 takes the caller's HttpClient and returns a Task, and .Result
                // blocks until the Task completes; with TopCount 1 it must return font 3.
                var hot2 = HotFontManager2.GetHotFontListAsync(client, new FontItem { TopCount = 1 }).Result;
                Assert.Equal(3, hot2.Single().Id);
            }
        }

        [Fact]
        public void EffectsByFontRecommendedAndCollected()
        {
            var user = NewUser();
            var byFont = Wait<EffectList>(h => FontEffectManager.GetFontEffectByFontIdAsync(new EffectItem { FontId = 1, UserGuid = user.Guid }, h.Invoke));
            Assert.Equal("Shadow", byFont.List.Single().Title);
            var related = Wait<EffectList>(h => FontEffectManager.GetRecommendFontEffectAsync(new EffectItem { FontId = 2, UserGuid = user.Guid }, h.Invoke));
            // The recommendations for font 2 must list Shadow and then Outline.
            Assert.Equal(new[] { "Shadow", "Outline" }, related.List.Select(e => e.Title));
            Assert.True(Wait<EffectItem>(h => FontEffectManager.CollectEffectFontAsync(new EffectItem { Id = 2, UserGuid = user.Guid }, h.Invoke)).IsFavorite);
            // Querying by FontIdList containing font 3 must return one effect already marked as
            // favorite, so effect 2 is the one tied to font 3. This check must come before the
            // cancel below.
            Assert.True(Wait<EffectList>(h => FontEffectManager.GetFontEffectByFontIdAsync(new EffectItem { FontIdList = new System.Collections.Generic.List<int> { 3 }, UserGuid = user.Guid }, h.Invoke)).List.Single().IsFavorite);
            Assert.False(Wait<EffectItem>(h => FontEffectManager.CancelCollectEffectFontAsync(new EffectItem { Id = 2, UserGuid = user.Guid }, h.Invoke)).IsFavorite);
        }

        [Fact]
        public void ClientRecordsAreKept()
        {
            var user = NewUser();
            Assert.True(Wait<ClientOperaItem>(h => ClientOperaManager.AddClientOperaItemAsync(new ClientOperaItem { OperaTag = "Start", UserGuid = user.Guid }, Param(), h.Invoke)).Id > 0);
            Assert.True(Wait<OemUrlLogItem>(h => new OemManager().AddOemUrlLogItemAsync(new OemUrlLogItem { UserGuid = user.Guid, Url = "http://x" }, h.Invoke)).Id > 0);
            // The arrival statistics row must get a positive Id and echo back DateStampBegin
            // unchanged.
            var arrival = Wait<UserArrivalRateStatisticsItem>(h => UserArrivalRateStatisticsManager.SetUserArrivalRateStatisticsItemAsync(new UserArrivalRateStatisticsItem { UserCount = 2, DateStampBegin = "20260101" }, h.Invoke));
            Assert.True(arrival.Id > 0);
            Assert.Equal("20260101", arrival.DateStampBegin);
            Assert.Equal("Welcome", Wait<ClientStartupNoticeItem>(h => ClientStartupNoticeManager.GetClientStartupNoticeItemAsync(h.Invoke)).Title);
            var common = Wait<UrlList>(h => UrlManager.GetCommonUrlListAsync(h.Invoke));
            Assert.Equal(CloudServer.Url + "/files/home", common.List.Single().Url);
            // The user-center URL is built synchronously and must end with the user's Guid as the
            // userGuid query value.
            Assert.EndsWith("?userGuid=" + user.Guid, UrlManager.GetUserCenterUrlList(new UrlItem { UserGuid = user.Guid }).List.Single().Url);
        }

        [Fact]
        public void LatestVersionPerPlatform()
        {
            Wait<ClientVersionItem>(h => ClientVersionManager.InsertClientVersionItemAsync(new ClientVersionItem { PlatformId = 2, Version = "3.10.0" }, h.Invoke));
            // 3.9.0 is inserted after 3.10.0, yet the latest must be 3.10.0. The latest is
            // therefore not the last insert, nor the largest plain string, where "3.9.0" sorts
            // above "3.10.0".
            var older = Wait<ClientVersionItem>(h => ClientVersionManager.InsertClientVersionItemAsync(new ClientVersionItem { PlatformId = 2, Version = "3.9.0" }, h.Invoke));
            Assert.Equal("3.10.0", Wait<ClientVersionItem>(h => ClientVersionManager.GetLatestClientVersionItemAsync(new ClientVersionItem { PlatformId = 2 }, h.Invoke)).Version);
            // Platform 1 must report 1.0.0, so inserts for platform 2 do not affect other
            // platforms.
            Assert.Equal("1.0.0", Wait<ClientVersionItem>(h => ClientVersionManager.GetLatestClientVersionItemAsync(new ClientVersionItem { PlatformId = 1 }, h.Invoke)).Version);
            older.Version = "3.11.0";
            // The update changes the 3.9.0 record in place, so the history, newest first, holds
            // 3.11.0 and 3.10.0 with no 3.9.0.
            Wait<ClientVersionItem>(h => ClientVersionManager.UpdateClientVersionItemAsync(older, h.Invoke));
            var history = Wait<ClientVersionList>(h => new ClientVersionManager().GetHistoryClientVersionListAsync(new ClientVersionItem { PlatformId = 2 }, h.Invoke));
            Assert.Equal(new[] { "3.11.0", "3.10.0" }, history.Select(v => v.Version));
        }

        [Fact]
        public void ReadMessageIsNotReturnedAgain()
        {
            var user = NewUser();
            var message = Wait<MessageItem>(h => ClientMessageManager.MessageItemAsync(user, h.Invoke));
            Assert.Equal("Maintenance", message.Title);
            // Recording that this user read the message must make the next request return an item
            // with a null Title.
            var record = Wait<UserMessageRecordItem>(h => ClientMessageManager.AddUserMessageRecordItemAsync(new UserMessageRecordItem { UserId = user.Id, MessageId = message.Id }, h.Invoke));
            Assert.True(record.Id > 0);
            Assert.Null(Wait<MessageItem>(h => ClientMessageManager.MessageItemAsync(user, h.Invoke)).Title);
        }
    }

    /// <summary>
    /// DisableParallelization keeps this collection from running alongside any other. The test
    /// below replaces the process-wide default proxy, which would otherwise redirect other tests'
    /// requests.
    /// </summary>
    [CollectionDefinition("network down", DisableParallelization = true)]
    public class NetworkDownCollection
    {
    }

    /// <summary>
    /// The Async calls with the network down: every request goes to a proxy on a closed port.
    /// </summary>
    [Collection("network down")]
    public class DrateRexNetworkDownTests
    {
        private sealed class ClosedProxy : IWebProxy
        {
            public ICredentials Credentials { get; set; }
            /// <summary>
            /// Every destination is sent to port 1 on the loopback address, and IsBypassed returns
            /// false for all hosts, so no request skips the proxy.
            /// </summary>
            public Uri GetProxy(Uri destination) => new Uri("http://127.0.0.1:1");
            public bool IsBypassed(Uri host) => false;
        }

        [Fact]
        public void AsyncCallsHandTheFailureToTheirHandlers()
        {
            // The original default proxy is saved here and restored in the finally block, so a
            // failed assertion cannot leave later tests with a dead proxy.
            var proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new ClosedProxy();
            try
            {
                // Each call must finish with an item whose Exception is set, not a thrown
                // exception. This holds for calls that use WebRequest.DefaultWebProxy.
                Assert.True(Wait<UserFontActivateMapItem>(h => FontActivateManager.GetUserFontActivateMapItemAsync(new UserFontActivateMapItem { UserGuid = "u" }, h.Invoke)).Exception);
                Assert.True(Wait<FontUploadItem>(h => new FontManager().UploadPrivateFontAsync(new FontUploadItem { UserGuid = "u", FileBuffer = new byte[] { 1 } }, h.Invoke)).Exception);
                Assert.True(Wait<UserItem>(h => UserProfileManager.GetUserBindStateAsync(new UserItem { Guid = "u" }, h.Invoke)).Exception);
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
        }
    }

    internal static class FontListExtensions
    {
        /// <summary>
        /// Appends the fonts to the list in enumeration order and returns the same list, so a new
        /// FontList can be filled in one expression.
        /// </summary>
        public static FontList Also(this FontList list, System.Collections.Generic.IEnumerable<FontItem> fonts)
        {
            list.AddRange(fonts);
            return list;
        }
    }
}
