/*
 * Stand-in for the cloud service's enterprise ("Es") endpoints (see Program.cs). Every request's
 * headers are checked (000004) and its sign is recomputed for the operation that belongs to the
 * URL (000002). The enterprise font licences are a licence server: those requests are always
 * refused. Purchases are recorded as requests only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxleTia;
using IxleTia.Enterprise;
using IxleTia.Enum;
using syneTia;
using static FontCloudServer.Program;

namespace FontCloudServer
{
    /// <summary>
    /// Register fills its own Endpoints table, not Program.Handlers, so these requests reach their
    /// handlers only through Serve. Serve checks in this order: an unknown key gives 000000 as a
    /// plain BaseDataEntity, invalid headers give 000004, and an unknown Appid or a Sign other than
    /// Md5(appKey + "appid=…&amp;method=Operation&amp;timestamp=…" + appKey) gives 000002. Each
    /// refusal after the first is typed by the endpoint's own T through Endpoint.Refuse. Purchase
    /// requests are kept as "enterpriseId|fontId" strings, which set IsPurchaseRequested in the
    /// purchasable list.
    /// </summary>
    public static class EnterpriseApi
    {
        private class Endpoint
        {
            public string Operation;
            public Func<string, BaseDataEntity> Refuse;
            public Func<Call, BaseDataEntity> Handle;
        }

        private static readonly Dictionary<string, Endpoint> Endpoints = new Dictionary<string, Endpoint>();

        private static void Add<T>(string key, string operation, Func<Call, BaseDataEntity> handle) where T : BaseDataEntity, new()
        {
            Endpoints[key] = new Endpoint { Operation = operation, Refuse = Refuse<T>, Handle = handle };
        }

        public static void Register()
        {
            Add<EsUserItem>("EsAuthUserLoginApiUrl", "EsUserLogin", c =>
            {
                var sent = c.Read<EsUserItem>();
                var user = Store.Seed.EsUsers.FirstOrDefault(u => u.UserId == sent.UserId && u.Pwd == sent.Pwd);
                if (user == null) return Refuse<EsUserItem>("007001");
                var enterprise = Store.Seed.Enterprises.FirstOrDefault(e => e.Id == user.EnterpriseId);
                if (enterprise == null) return Refuse<EsUserItem>("007008");
                return new EsUserItem { Id = user.Id, UserId = user.UserId, EnterpriseId = enterprise.Id, EnterprisePhotoUrl = BaseUrl + enterprise.PhotoUrl, Token = Guid.NewGuid().ToString("N") };
            });

            // the enterprise font licence server: never grants
            Add<EsFontList>("EsAuthFontListApiUrl", "EsAuthFontList", c => Refuse<EsFontList>("000000"));
            Add<EsFontList>("EsFontSearchListApiUrl", "EsSearchFontList", c => Refuse<EsFontList>("000000"));
            Add<EsFontAuthRangeList>("EsFontAuthRangeListApiUrl", "EsFontAuthRangeList", c => Refuse<EsFontAuthRangeList>("000000"));
            Add<EsFontActivateItem>("EsAddEsFontActivateApiUrl", "AddEsFontActivate", c => Refuse<EsFontActivateItem>("007010"));
            Add<EsFontActivateItem>("EsRemoveEsFontActivateApiUrl", "RemoveEsFontActivate", c => Refuse<EsFontActivateItem>("007011"));

            Add<EsFontList>("EsPurchasableFontListApiUrl", "EsPurchasableFontList", c =>
            {
                var sent = c.Read<EsFontList>();
                var fonts = Store.Seed.Fonts.Where(f => !f.IsGroup);
                fonts = sent.OrderField == OrderField.APPLY_COUNT ? fonts.OrderByDescending(f => Store.Applies.Count(a => a.FontId == f.Id)).ThenBy(f => f.Id)
                    : sent.OrderField == OrderField.ABC_ORDER ? fonts.OrderBy(f => f.ProductName, StringComparer.Ordinal)
                    : fonts.OrderBy(f => f.Id);
                var perPage = sent.CountPerPage > 0 ? sent.CountPerPage : 20;
                var page = sent.CurrentPage > 0 ? sent.CurrentPage : 1;
                sent.TotalCount = Store.Seed.Fonts.Count(f => !f.IsGroup);
                sent.List = fonts.Skip((page - 1) * perPage).Take(perPage).Select(f => new EsFontItem
                {
                    Id = f.Id, ProductSetName = f.ProductSetName, ProductName = f.ProductName, PostscriptName = f.PostscriptName,
                    Format = f.Format, Version = f.Version, ProductFileName = f.ProductFileName,
                    IsPurchaseRequested = Store.PurchaseRequests.Contains(sent.EnterpriseId + "|" + f.Id)
                }).ToList();
                return sent;
            });
            Add<EsFontPurchaseRequestItem>("EsAddEsFontPurchaseRequestApiUrl", "AddEsFontPurchaseRequest", c =>
            {
                var sent = c.Read<EsFontPurchaseRequestItem>();
                if (Store.Seed.Enterprises.All(e => e.Id != sent.EnterpriseId) || Store.Seed.Fonts.GetFontItemById(sent.FontId) == null)
                    return Refuse<EsFontPurchaseRequestItem>("007006");
                Store.PurchaseRequests.Add(sent.EnterpriseId + "|" + sent.FontId);
                sent.Id = Store.NextId();
                return sent;
            });

            Add<EsMessageList>("EsMessageListApiUrl", "EsMessageList", c =>
            {
                var enterpriseId = c.Read<EsMessageItem>().EnterpriseId;
                return new EsMessageList { List = Store.Seed.EsMessages.Where(m => m.EnterpriseId == enterpriseId).ToList() };
            });
            Add<EsMessageLogItem>("EsAddEsMessageLogApiUrl", "AddEsMessageLog", c =>
            {
                var sent = c.Read<EsMessageLogItem>();
                sent.Id = Store.NextId();
                Store.Records.Add(sent);
                return sent;
            });
            Add<EsClientVersionItem>("EsLatestClientVersionApiUrl", "LatestClientVersion", c =>
            {
                var platformId = c.Read<EsClientVersionItem>().PlatformId;
                return Store.Seed.EsVersions.Where(v => v.PlatformId == platformId).OrderByDescending(v => new Version(v.Version)).FirstOrDefault()
                       ?? Refuse<EsClientVersionItem>("000001");
            });
        }

        public static object Serve(Call call)
        {
            Endpoint endpoint;
            if (!Endpoints.TryGetValue(call.Key, out endpoint)) return Refuse<BaseDataEntity>("000000");
            if (new EsRequestHeaderItem(call.Headers).IsInvalid) return endpoint.Refuse("000004");
            string appKey;
            var appid = call.Headers["Appid"] ?? "";
            if (!Store.Seed.EsApps.TryGetValue(appid, out appKey)) return endpoint.Refuse("000002");
            var sign = Md5Coder.Md5(appKey + "appid=" + appid + "&method=" + endpoint.Operation + "&timestamp=" + call.Headers["Timestamp"] + appKey);
            if (sign != call.Headers["Sign"]) return endpoint.Refuse("000002");
            return endpoint.Handle(call);
        }
    }
}
