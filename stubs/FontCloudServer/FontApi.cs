/*
 * Stand-in for the cloud service's font and client endpoints (see Program.cs): the catalogue from
 * seed.json, the users' private fonts and their activate, favourite and group lists, preview images
 * rendered with selvoRix, QR images made with QRCoder, and the records the client keeps there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using IxleTia;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QRCoder;
using selvoRix.ImageBuilder;
using static FontCloudServer.Program;

namespace FontCloudServer
{
    public static class FontApi
    {
        public static void Register()
        {
            Handlers["OfficialFontManagerApiUrl/GetOfficialFontList"] = c => Copy(Store.Seed.Fonts);
            Handlers["PrivateFontManagerApiUrl/GetPrivateFontList"] = c => Store.Of(Store.PrivateFonts, c.Read<UserItem>().Guid);
            Handlers["FontManagerUrl/UploadPrivateFont"] = Upload;
            Handlers["FontManagerUrl/UploadPersonalFont"] = Upload;
            Handlers["FontManagerApiUrl/SetSystemList"] = c =>
            {
                var sent = c.Read<UserItem>();
                var user = AccountApi.ByGuid(sent.Guid);
                if (user == null) return Refuse<UserItem>("000000");
                Store.SystemLists[user.Guid] = sent.Systems ?? new FontList();
                return new UserItem { Guid = user.Guid, Id = user.Id, Systems = Store.SystemLists[user.Guid] };
            };
            Handlers["FontManager_GetShareQrCodeApiUrl"] = c =>
            {
                var sent = c.Read<QrCodeItem>();
                if (string.IsNullOrEmpty(sent.PlainText)) return Refuse<QrCodeItem>("000001");
                using (var data = new QRCodeGenerator().CreateQrCode(sent.PlainText, QRCodeGenerator.ECCLevel.M))
                {
                    sent.Url = Keep("qr/" + Store.NextId() + ".png", new PngByteQRCode(data).GetGraphic(8));
                }
                return sent;
            };

            MapApi<UserFontActivateMapItem>("FontActivateManagerApiUrl", "Activate", Store.Activated, false);
            MapApi<UserFontFavoriteMapItem>("FontFavoriteManagerApiUrl", "Favorite", Store.Favorites, false);
            MapApi<UserFontGroupMapItem>("FontGroupManagerApiUrl", "Group", Store.Groups, true);

            Handlers["FontImageManagerApiUrl/GetFontImageItem"] = c => Preview(c.Read<FontImageItem>(), Store.Seed.Fonts);
            Handlers["FontImageManagerApiUrl/GetPrivateFontImageItem"] = c =>
            {
                var sent = c.Read<FontImageItem>();
                return Preview(sent, Store.Of(Store.PrivateFonts, sent.UserGuid));
            };

            const string product = "FontProductManagerApiUrl/";
            Handlers[product + "GetFontSetList"] = c => Store.Seed.Sets;
            Handlers[product + "GetZalveraFontProductTree"] = c => new FontList().Also(tree => tree.AddRange(Store.Seed.Sets.Select(set =>
                new FontItem { Id = set.Id, IsGroup = true, ProductName = set.Name, ProductSetName = set.Name, Children = FontsOf(set) })));
            Handlers[product + "GetFontProductListBySet"] = c => FontsOf(c.Read<FontSetItem>());
            Handlers[product + "CommitFontItem"] = c =>
            {
                var sent = c.Read<FontItem>();
                if (string.IsNullOrWhiteSpace(sent.ProductName)) return Refuse<FontItem>("000001");
                sent.Id = Store.NextId();
                Store.Seed.Fonts.Add(sent);
                return sent;
            };
            Handlers[product + "UpdateFontItem"] = c => ChangeFont(c, (font, sent) =>
            {
                var index = Store.Seed.Fonts.IndexOf(font);
                Store.Seed.Fonts[index] = sent;
                return sent;
            });
            Handlers[product + "SetFontProductStatus"] = c => ChangeFont(c, (font, sent) =>
            {
                font.IsOnline = sent.IsOnline;
                font.IsPublic = sent.IsPublic;
                return font;
            });

            Handlers["FontRecommendManagerApiUrl/GetTodayRecommendFontItem"] = c =>
            {
                var font = Copy(Store.Seed.Fonts)[DateTime.Today.DayOfYear % Store.Seed.Fonts.Count];
                font.IsRecommended = true;
                return font;
            };
            Handlers["FontTagManagerApiUrl/GetFontTagList"] = c => Store.Seed.Tags;
            Handlers["NewlyFontManagerApiUrl/GetNewlyFontList"] = c => Top(c, Copy(Store.Seed.Fonts).OrderByDescending(f => f.ReleaseTime), f => f.IsNewly = true);
            Handlers["HotFontManagerApiUrl/GetHotFontList"] = c => Top(c, Copy(Store.Seed.Fonts)
                .Select(f => { f.ApplyHot = Store.Applies.Count(a => a.FontId == f.Id); return f; })
                .OrderByDescending(f => f.ApplyHot).ThenBy(f => f.Id), f => { });
            Handlers["FontCollectionManagerApiUrl/GetFontCollectionList"] = c =>
            {
                var top = c.Read<FontCollectionItem>().TopCount;
                var list = new FontCollectionList();
                list.AddRange(Store.Seed.Collections.OrderBy(f => f.Ordinal).Take(top > 0 ? top : int.MaxValue));
                return list;
            };

            Handlers["FontApplyManagerApiUrl/AddFontApplyItem"] = c => Record(c.Read<FontApplyItem>(), Store.Applies);
            Handlers["ClientOperaManagerApiUrl"] = c => Record(c.Read<ClientOperaItem>(), Store.Records);
            Handlers["OemManagerApiUrl/AddOemUrlLogItem"] = c => Record(c.Read<OemUrlLogItem>(), Store.Records);
            Handlers["UserArrivalRateStatisticsApiUrl/SetUserArrivalRateStatisticsItem"] = c => Record(c.Read<UserArrivalRateStatisticsItem>(), Store.Records);

            Handlers["FontEffectManagerApiUrl"] = c =>
            {
                var sent = c.Read<EffectItem>();
                return Effects(sent.UserGuid, e => e.FontId == sent.FontId || (sent.FontIdList != null && sent.FontIdList.Contains(e.FontId)));
            };
            Handlers["FontRecommendEffectManagerApiUrl"] = c =>
            {
                var sent = c.Read<EffectItem>();
                var setName = Store.Seed.Fonts.GetFontItemById(sent.FontId)?.ProductSetName;
                return Effects(sent.UserGuid, e => Store.Seed.Fonts.GetFontItemById(e.FontId)?.ProductSetName == setName);
            };
            Handlers["CollectEffectFontManagerApiUrl"] = c => CollectEffect(c, true);
            Handlers["CancelCollectEffectFontManagerApiUrl"] = c => CollectEffect(c, false);

            Handlers["ClientStartupNoticeManagerApiUrl/GetClientStartupNoticeItem"] = c => Store.Seed.Notice;
            const string version = "ClientVersionManagerApiUrl/";
            Handlers[version + "InsertClientVersionItem"] = c =>
            {
                var sent = c.Read<ClientVersionItem>();
                if (string.IsNullOrWhiteSpace(sent.Version)) return Refuse<ClientVersionItem>("000001");
                return Record(sent, Store.Seed.Versions);
            };
            Handlers[version + "UpdateClientVersionItem"] = c =>
            {
                var sent = c.Read<ClientVersionItem>();
                var index = Store.Seed.Versions.FindIndex(v => v.Id == sent.Id);
                if (index < 0) return Refuse<ClientVersionItem>("000001");
                return Store.Seed.Versions[index] = sent;
            };
            Handlers[version + "GetLatestClientVersionItem"] = c => VersionsOf(c).FirstOrDefault() ?? Refuse<ClientVersionItem>("000001");
            Handlers[version + "GetHistoryClientVersionList"] = c => new ClientVersionList().Also(list => list.AddRange(VersionsOf(c)));

            Handlers["ClientMessageManagerMessageItemApiUrl"] = c =>
            {
                var user = AccountApi.ByGuid(c.Read<UserItem>().Guid);
                if (user == null) return Refuse<MessageItem>("000000");
                var today = DateTime.Today.ToString("yyyyMMdd");
                return Store.Seed.Messages.FirstOrDefault(m => string.CompareOrdinal(m.SendTimeStamp, today) <= 0 &&
                    string.CompareOrdinal(m.InvalidTimeStamp, today) >= 0 && !Store.ReadMessages.Contains(user.Id + "|" + m.Id)) ?? new MessageItem();
            };
            Handlers["ClientMessageManagerAddUserMessageRecordItemApiUrl"] = c =>
            {
                var sent = c.Read<UserMessageRecordItem>();
                if (Store.Seed.Messages.All(m => m.Id != sent.MessageId)) return Refuse<UserMessageRecordItem>("000001");
                Store.ReadMessages.Add(sent.UserId + "|" + sent.MessageId);
                return Record(sent, Store.Records);
            };
            Handlers["UrlManagerGetCommonUrlListUrl"] = c => new UrlList { List = Urls(Store.Seed.CommonUrls, "") };
            Handlers["UrlManagerGetUserCenterUrlListApiUrl"] = c => new UrlList { List = Urls(Store.Seed.UserCenterUrls, "?userGuid=" + c.Read<UrlItem>().UserGuid) };
        }

        private static T Also<T>(this T value, Action<T> action)
        {
            action(value);
            return value;
        }

        private static FontList Copy(FontList fonts)
        {
            return JsonConvert.DeserializeObject<FontList>(JsonConvert.SerializeObject(fonts));
        }

        private static FontList FontsOf(FontSetItem set)
        {
            return new FontList().Also(list => list.AddRange(Store.Seed.Fonts.Where(f => f.ProductSetId == set.Id || (set.Name != null && f.ProductSetName == set.Name))));
        }

        private static FontList Top(Call call, IEnumerable<FontItem> fonts, Action<FontItem> mark)
        {
            var top = call.Read<FontItem>().TopCount;
            return new FontList().Also(list => list.AddRange(fonts.Take(top > 0 ? top : int.MaxValue).Select(f => f.Also(mark))));
        }

        private static T Record<T>(T item, System.Collections.IList records) where T : syneTia.BaseDataEntity
        {
            item.Id = Store.NextId();
            records.Add(item);
            return item;
        }

        private static object ChangeFont(Call call, Func<FontItem, FontItem, FontItem> change)
        {
            var sent = call.Read<FontItem>();
            var font = Store.Seed.Fonts.FirstOrDefault(f => f.Id == sent.Id);
            return font == null ? Refuse<FontItem>("000001") : change(font, sent);
        }

        private static object Upload(Call call)
        {
            var args = JArray.Parse(call.Body);
            var upload = JsonConvert.DeserializeObject<FontUploadItem>((string)args[0]);
            var data = args[1].ToObject<byte[]>();
            if (AccountApi.ByGuid(upload.UserGuid) == null || data == null || data.Length == 0) return Refuse<FontUploadItem>("000001");
            upload.Id = Store.NextId();
            var file = Path.Combine(Store.FileFolder, upload.Id + Path.GetExtension(upload.ProductFileName));
            File.WriteAllBytes(file, data);
            Store.FontFiles[upload.Id] = file;
            Store.Of(Store.PrivateFonts, upload.UserGuid).Add(new FontItem
            {
                Id = upload.Id, ProductName = upload.ProductName, ProductFileName = upload.ProductFileName, Format = upload.Format,
                Version = upload.Version, IsPrivate = true, UserGuid = upload.UserGuid, ProductFileSize = data.Length,
                ProductFileUrl = Keep("private/" + upload.UserGuid + "/" + upload.Id + "/" + upload.ProductFileName, data)
            });
            return upload;
        }

        /// <summary>
        /// Get / Set (replace) / Add / Remove, and for favourites the user's order; for groups also
        /// rename and the groups' own font lists. Each answer is the user's whole list.
        /// </summary>
        private static void MapApi<T>(string key, string name, Dictionary<string, FontList> lists, bool groups) where T : syneTia.BaseDataEntity, new()
        {
            Func<Call, Func<FontList, FontList, FontList>, object> change = (call, apply) =>
            {
                var sent = JsonConvert.DeserializeObject<JObject>(string.IsNullOrWhiteSpace(call.Body) ? "{}" : call.Body);
                var userGuid = (string)sent["UserGuid"];
                if (string.IsNullOrWhiteSpace(userGuid)) return Refuse<T>("000001");
                var fontList = sent["FontList"]?.ToObject<FontList>() ?? new FontList();
                var list = lists[userGuid] = apply(Store.Of(lists, userGuid), fontList);
                var reply = new T { Guid = userGuid };
                typeof(T).GetProperty("UserGuid").SetValue(reply, userGuid);
                typeof(T).GetProperty("FontList").SetValue(reply, list);
                return reply;
            };
            Func<FontItem, FontItem, bool> same = (a, b) => groups ? a.Id == b.Id : a.Id == b.Id && a.IsPrivate == b.IsPrivate;
            var prefix = key + "/";
            var map = "UserFont" + name + "MapItem";
            Handlers[prefix + "Get" + map] = c => change(c, (list, sent) => list);
            Handlers[prefix + "Set" + map] = c => change(c, (list, sent) => sent);
            Handlers[prefix + "Add" + map] = c => change(c, (list, sent) =>
            {
                foreach (var font in sent.Where(f => !list.Any(l => same(l, f))))
                {
                    if (groups && font.Id == 0) font.Id = Store.NextId();
                    list.Add(font);
                }
                return list;
            });
            Handlers[prefix + "Remove" + map] = c => change(c, (list, sent) =>
            {
                list.RemoveAll(l => sent.Any(f => same(l, f)));
                return list;
            });
            Handlers[prefix + "SetUserFont" + name + "UserOrdinal"] = c => change(c, (list, sent) =>
            {
                foreach (var font in list)
                    font.UserOrdinal = sent.FirstOrDefault(f => same(f, font))?.UserOrdinal ?? font.UserOrdinal;
                return new FontList().Also(ordered => ordered.AddRange(list.OrderBy(f => f.UserOrdinal)));
            });
            if (!groups) return;
            Handlers[prefix + "Rename" + map] = c => change(c, (list, sent) =>
            {
                foreach (var group in list)
                    group.ProductName = sent.FirstOrDefault(f => same(f, group))?.ProductName ?? group.ProductName;
                return list;
            });
            Handlers[prefix + "AddUserFontGroupFontList"] = c => change(c, (list, sent) =>
            {
                foreach (var group in list)
                {
                    var children = sent.FirstOrDefault(f => same(f, group))?.Children;
                    if (children == null) continue;
                    group.Children = group.Children ?? new FontList();
                    group.Children.AddRange(children.Where(f => !group.Children.Any(g => g.Id == f.Id && g.IsPrivate == f.IsPrivate)));
                }
                return list;
            });
            Handlers[prefix + "RemoveUserFontGroupFontList"] = c => change(c, (list, sent) =>
            {
                foreach (var group in list)
                {
                    var children = sent.FirstOrDefault(f => same(f, group))?.Children;
                    group.Children?.RemoveAll(g => children != null && children.Any(f => g.Id == f.Id && g.IsPrivate == f.IsPrivate));
                }
                return list;
            });
        }

        private static object Preview(FontImageItem sent, FontList fonts)
        {
            var font = fonts.GetFontItemById(sent.ProductId);
            string file;
            if (font == null || !Store.FontFiles.TryGetValue(font.Id, out file)) return Refuse<FontImageItem>("000001");
            var png = Path.GetTempFileName();
            var error = new FontImageBuilder().BuildFontImage(file, png, sent.PreviewText,
                ColorOf(sent.ForeColor, Color.Black), ColorOf(sent.BackColor, Color.White), true, sent.EmSize > 0 ? (int)sent.EmSize : 32, 96);
            if (!string.IsNullOrEmpty(error)) return Refuse<FontImageItem>("000003");
            sent.PreviewUrl = Keep("preview/" + Store.NextId() + ".png", File.ReadAllBytes(png));
            File.Delete(png);
            return sent;
        }

        private static Color ColorOf(string text, Color fallback)
        {
            return string.IsNullOrWhiteSpace(text) ? fallback : ColorTranslator.FromHtml(text);
        }

        private static EffectList Effects(string userGuid, Func<EffectItem, bool> which)
        {
            return new EffectList
            {
                List = Store.Seed.Effects.Where(which).Select(e =>
                {
                    var copy = JsonConvert.DeserializeObject<EffectItem>(JsonConvert.SerializeObject(e));
                    copy.UserGuid = userGuid;
                    copy.IsFavorite = Store.EffectFavorites.Contains(userGuid + "|" + e.Id);
                    return copy;
                }).ToList()
            };
        }

        private static object CollectEffect(Call call, bool collect)
        {
            var sent = call.Read<EffectItem>();
            var effect = Store.Seed.Effects.FirstOrDefault(e => e.Id == sent.Id);
            if (effect == null || AccountApi.ByGuid(sent.UserGuid) == null) return Refuse<EffectItem>("000001");
            if (collect) Store.EffectFavorites.Add(sent.UserGuid + "|" + effect.Id);
            else Store.EffectFavorites.Remove(sent.UserGuid + "|" + effect.Id);
            return Effects(sent.UserGuid, e => e.Id == effect.Id).List[0];
        }

        private static IEnumerable<ClientVersionItem> VersionsOf(Call call)
        {
            var platformId = call.Read<ClientVersionItem>().PlatformId;
            return Store.Seed.Versions.Where(v => v.PlatformId == platformId).OrderByDescending(v => new Version(v.Version));
        }

        private static List<UrlItem> Urls(List<UrlItem> urls, string query)
        {
            return urls.Select(u => new UrlItem { Id = u.Id, Name = u.Name, Title = u.Title, IconUrl = u.IconUrl, Url = BaseUrl + u.Url + query }).ToList();
        }
    }
}
