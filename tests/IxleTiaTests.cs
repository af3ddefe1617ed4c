/*
 * Exercises the IxleTia data classes: FontList search and marking, FontTagList checks and lookups,
 * URL and path builders, UserItem membership status, request header checks and the exception code
 * table. SampleFonts gives each test its own list, in which one of the three top-level entries is
 * a group holding two fonts. Because of that group, every query must reach nested items to return
 * ids 3 and 4. Ids, names, set names and tag ids are chosen so each query picks a known subset.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using IxleTia;
using IxleTia.Enterprise;
using syneTia;
using Xunit;

namespace Tests
{
    public class IxleTiaTests
    {
        /// <summary>
        /// The top level holds ids 2 and 1 and a nameless group; ids 3 and 4 are reachable only
        /// through the group's Children.
        /// </summary>
        private static FontList SampleFonts()
        {
            var group = new FontItem
            {
                IsGroup = true,
                Children = new FontList
                {
                    new FontItem { Id = 3, ProductName = "Gamma Sans", ProductSetName = "SetB", FontTagIdList = new List<int> { 1, 2 } },
                    new FontItem { Id = 4, ProductName = "Delta", ProductFileName = "delta.ttf", FontTagIdList = new List<int> { 2 } }
                }
            };
            return new FontList
            {
                new FontItem { Id = 2, ProductName = "Beta", FontTagIdList = new List<int> { 1 } },
                new FontItem { Id = 1, ProductName = "Alpha Sans", ProductSetName = "SetA", FontTagIdList = new List<int>() },
                group
            };
        }

        [Fact]
        public void FontListCountsAndFilters()
        {
            var fonts = SampleFonts();
            // FontCount counts fonts, not entries: 2 top-level fonts plus the group's 2 gives 4,
            // and the group itself is not counted.
            Assert.Equal(4, fonts.FontCount);
            // With true, a partial name matches regardless of case, so "sans" finds both Sans
            // fonts. With false, the exact, case-sensitive name is needed.
            Assert.Equal(2, fonts.GetFontListByName("sans", true).Count);
            Assert.Single(fonts.GetFontListByName("Beta", false));
            Assert.Empty(fonts.GetFontListByName("beta", false));
            // Key search also covers set and file names, in list order including children: "set"
            // matches SetA (id 1) and SetB (id 3).
            Assert.Equal(new[] { 1, 3 }, fonts.GetFontListByKey("set", true).ConvertAll(f => f.Id));
            Assert.Equal(4, fonts.GetFontListByKey("DELTA.TTF", false)[0].Id);
            // Unknown ids such as 9 are skipped, and GetFontItemById returns null for them.
            Assert.Equal(new[] { 2, 3 }, fonts.GetFontListByIdList(new List<int> { 2, 3, 9 }).ConvertAll(f => f.Id));
            Assert.Equal("Delta", fonts.GetFontItemById(4).ProductName);
            Assert.Null(fonts.GetFontItemById(9));
            var tags = new FontTagList { new FontTagItem { Id = 1 }, new FontTagItem { Id = 2 } };
            // With tags 1 and 2, the first result is id 3, the only font that carries both.
            Assert.Equal(3, fonts.GetFontListByFontTagList(tags)[0].Id);
            fonts.Add(new FontItem { Id = 5 });
            // The added item has no name, so the count stays at 2.
            Assert.Equal(2, fonts.GetFontListByName("sans", true).Count);
        }

        [Fact]
        public void FontListMarksActivatedAndFavorited()
        {
            var fonts = SampleFonts();
            // Marking goes by id. Of the two given items, the one flagged IsPrivate is not
            // counted, so the count is 1 and id 3 is found inside the group.
            fonts.SetActivated(new FontList { new FontItem { Id = 3 }, new FontItem { Id = 2, IsPrivate = true } });
            Assert.Equal(1, fonts.ActivatedFontCount);
            Assert.Equal(3, fonts.ActivatedFontList[0].Id);
            fonts.SetFavorited(new FontList { new FontItem { Id = 1 } });
            Assert.Equal(1, fonts.FavoritedFontList[0].Id);
            var byName = SampleFonts();
            // SetActivatedFontList matches by ProductName instead, so "Delta" marks id 4.
            byName.SetActivatedFontList(new FontList { new FontItem { ProductName = "Delta" } });
            Assert.Equal(4, byName.ActivatedFontList[0].Id);
            // The group has no ProductName, so it sorts ahead of "Alpha Sans".
            fonts.SortByProductName();
            Assert.Null(fonts[0].ProductName);
            Assert.Equal("Alpha Sans", fonts[1].ProductName);
        }

        [Fact]
        public void FontTagListChecksAndLookups()
        {
            // The second entry is a group holding the Bold tag, so checking and lookups must reach
            // into it.
            var tags = new FontTagList
            {
                new FontTagItem { Id = 1, Name = "Serif", FontIdList = new List<int> { 1, 2, 3 } },
                new FontTagItem
                {
                    IsGroup = true,
                    Children = new FontTagList { new FontTagItem { Id = 2, Name = "Bold", FontIdList = new List<int> { 2, 3 } } }
                }
            };
            Assert.Empty(tags.CheckedFontTagList);
            // Nothing starts checked; checking all reaches the nested tag too, which makes 2.
            tags.SetFontTagItemCheck(true);
            Assert.Equal(2, tags.CheckedFontTagList.Count);
            // The result 2,3 is the part of 1..4 that Serif (1,2,3) and Bold (2,3) share.
            Assert.Equal(new[] { 2, 3 }, tags.GetCheckedFontTagFontIdList(new List<int> { 1, 2, 3, 4 }));
            Assert.Equal(new List<int> { 2, 3 }, tags.GetFontIdListByFontTag("Bold"));
            // With true, part of a name is enough ("Bo" finds Bold); with false, the full name is
            // needed.
            Assert.Equal(2, tags.GetFontTagItemByName("Bo", true).Id);
            Assert.Null(tags.GetFontTagItemByName("Bo", false));
            // a group without children before the tag looked up
            tags.Insert(0, new FontTagItem { IsGroup = true });
            // An empty group has a null id list, and the repeated lookups below show it is passed
            // over with unchanged results.
            Assert.Null(tags[0].CheckedFontTagFontIdList);
            Assert.Equal(new[] { 2, 3 }, tags.GetCheckedFontTagFontIdList(new List<int> { 1, 2, 3, 4 }));
            Assert.Equal(new List<int> { 2, 3 }, tags.GetFontIdListByFontTag("Bold"));
            Assert.Equal(1, tags.GetFontTagItemByName("Serif", false).Id);
        }

        [Fact]
        public void FontItemUrlAndPathBuilders()
        {
            // Public fonts build base + set + "/" + version + "/" + file.
            var font = new FontItem { ProductFileName = "demo.ttf", ProductSetName = "Set", Version = "1.0", PreviewFileUrl = "http://p/" };
            Assert.Equal("http://f/Set/1.0/demo.ttf", font.GetRemoteFileUrl("http://f/", "http://pf/", "u1"));
            // When the first flag is true, the preview keeps the readable
            // stem_kind_background_size name under the first base. When it is false, the stem is
            // replaced by the Md5 of that name under the second base.
            Assert.Equal("http://fix/Set/1.0/demo_F_W_32.png", font.GetRemotePreviewFile(true, "F", "W", 32, "http://fix/", "http://pre/", "http://pp/", "u1"));
            Assert.Equal("http://pre/Set/1.0/" + Md5Coder.Md5("demo_F_W_32") + ".png", font.GetRemotePreviewFile(false, "F", "W", 32, "http://fix/", "http://pre/", "http://pp/", "u1"));
            // The short overload uses the item's own PreviewFileUrl as the base.
            Assert.Equal("http://p/" + Md5Coder.Md5("demo_N_B_48") + ".png", font.GetRemotePreviewFile(false, "N", "B", 48));
            // Local previews go to ApplicationDataTempPath under the readable name.
            Assert.Equal(ApplicationManager.ApplicationDataTempPath + "demo_N_B_48.png", font.GetLocalPreviewFile(true, "N", "B", 48));
            font.IsPrivate = true;
            Assert.Equal("http://pf/u1/demo.ttf", font.GetRemoteFileUrl("http://f/", "http://pf/", "u1"));
            Assert.Equal("http://pp/u1/demo_F_W_32.png", font.GetRemotePreviewFile(true, "F", "W", 32, "http://fix/", "http://pre/", "http://pp/", "u1"));

            // EsFontItem keeps the readable preview name even when the flag is false, and its
            // local files go to EsApplicationDataTempPath.
            var esFont = new EsFontItem { ProductFileName = "es.otf", ProductSetName = "S", Version = "2" };
            Assert.Equal("h/S/2/es.otf", esFont.GetRemoteFileUrl("h/", "u"));
            Assert.Equal("p/S/2/es_E_W_72.png", esFont.GetRemotePreviewFile(false, "E", "W", 72, "f/", "p/"));
            Assert.Equal(ApplicationManager.EsApplicationDataTempPath + "es_E_W_72.png", esFont.GetLocalPreviewFile(false, "E", "W", 72));

            // Effect previews keep the URL's last segment; the pic variant swaps the extension for
            // .png and returns empty for null.
            var effect = new EffectItem();
            Assert.Equal(ApplicationManager.ApplicationDataTempPath + "a.svg", effect.GetLocalEffectPreviewFile("http://x/y/a.svg"));
            Assert.Equal(ApplicationManager.ApplicationDataTempPath + "a.png", effect.GetLocalEffectPreviewPic("http://x/y/a.svg"));
            Assert.Equal("", effect.GetLocalEffectPreviewPic(null));
        }

        [Fact]
        public void UserItemMembershipStatus()
        {
            // A user with no dates gets status 0, and a trial date three days past gives -1.
            var user = new UserItem();
            user.UpdateMembershipStatus();
            Assert.Equal(0, user.MembershipStatus);
            user.TrialMemberLimitTimeStamp = DateTime.Now.AddDays(-3).ToString("yyyyMMdd");
            user.UpdateMembershipStatus();
            Assert.Equal(-1, user.MembershipStatus);
            // The Ex variant also reads MembershipIdentifyTag. An enterprise admin with a date ten
            // days ahead gets status 2, and the 9–10 range allows for how the remaining days are
            // rounded.
            var admin = new UserItem { MemberLimitTimeStamp = DateTime.Now.AddDays(10).ToString("yyyyMMdd"), MembershipIdentifyTag = "EnterpriseAdmin" };
            admin.UpdateMembershipStatusEx();
            Assert.Equal(2, admin.MembershipStatus);
            Assert.InRange(admin.MemberLimitDays, 9, 10);
            // An enterprise member whose date is two days past gets -3.
            admin.MembershipIdentifyTag = "EnterpriseMember";
            admin.MemberLimitTimeStamp = DateTime.Now.AddDays(-2).ToString("yyyyMMdd");
            admin.UpdateMembershipStatusEx();
            Assert.Equal(-3, admin.MembershipStatus);
        }

        [Fact]
        public void RequestHeadersAreValidated()
        {
            // With all four headers present and PlatformId 1, both header classes are valid and
            // expose the OEM tag.
            var headers = new NameValueCollection { { "PlatformId", "1" }, { "DiskSn", "ABC" }, { "ClientVersion", "1.0" }, { "ClientOemTag", "oem" } };
            var item = new RequestHeaderItem(headers);
            Assert.False(item.IsInvalid);
            Assert.Equal("oem", item.ClientOemTag);
            Assert.False(new EsRequestHeaderItem(headers).IsInvalid);
            // PlatformId 3 is invalid, and a non-numeric id reads as -1. A blank DiskSn makes both
            // classes invalid even with PlatformId 0.
            headers["PlatformId"] = "3";
            Assert.True(new RequestHeaderItem(headers).IsInvalid);
            headers["PlatformId"] = "x";
            Assert.Equal(-1, new EsRequestHeaderItem(headers).PlatformId);
            headers["PlatformId"] = "0";
            headers["DiskSn"] = " ";
            Assert.True(new RequestHeaderItem(headers).IsInvalid);
            Assert.True(new EsRequestHeaderItem(headers).IsInvalid);
        }

        [Fact]
        public void ExceptionItemHoldsCodes()
        {
            // Dict is a static table keyed by code, and each entry repeats its key in Code.
            Assert.True(ExceptionItem.Dict.ContainsKey("000002"));
            Assert.Equal("000002", ExceptionItem.Dict["000002"].Code);
        }
    }
}
