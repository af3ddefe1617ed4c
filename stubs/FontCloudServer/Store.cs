/*
 * Stand-in for the cloud service's database: the in-memory store of the stand-in (see Program.cs),
 * seeded from seed.json. Requests are served one at a time, so no locking is needed.
 */
using System.Collections.Generic;
using System.IO;
using IxleTia;
using IxleTia.Enterprise;
using Newtonsoft.Json;

namespace FontCloudServer
{
    /// <summary>
    /// What seed.json holds.
    /// </summary>
    public class Seed
    {
        public List<AdminUserItem> Admins = new List<AdminUserItem>();
        public List<FontSetItem> Sets = new List<FontSetItem>();
        public FontTagList Tags = new FontTagList();
        public FontList Fonts = new FontList();
        public FontCollectionList Collections = new FontCollectionList();
        public List<EffectItem> Effects = new List<EffectItem>();
        public ClientStartupNoticeItem Notice = new ClientStartupNoticeItem();
        public List<ClientVersionItem> Versions = new List<ClientVersionItem>();
        public List<MessageItem> Messages = new List<MessageItem>();
        public List<UrlItem> CommonUrls = new List<UrlItem>();
        public List<UrlItem> UserCenterUrls = new List<UrlItem>();
        public Dictionary<string, string> EsApps = new Dictionary<string, string>();
        public List<EsEnterpriseItem> Enterprises = new List<EsEnterpriseItem>();
        public List<EsUserItem> EsUsers = new List<EsUserItem>();
        public List<EsMessageItem> EsMessages = new List<EsMessageItem>();
        public List<EsClientVersionItem> EsVersions = new List<EsClientVersionItem>();
        public Dictionary<string, string> OAuthClients = new Dictionary<string, string>();
        public List<OAuthUser> OAuthUsers = new List<OAuthUser>();
    }

    public class OAuthUser
    {
        public string openid;
        public string nickname;
        public string userName;
        public int sex;
        public string mobile;
        public string userEmail;
    }

    public static class Store
    {
        public static Seed Seed;
        private static int _lastId = 1000;

        public static int NextId()
        {
            return ++_lastId;
        }

        // accounts
        public static readonly List<UserItem> Users = new List<UserItem>();
        /// <summary>(address, purpose) → (code, expiry)</summary>
        public static readonly Dictionary<string, KeyValuePair<string, System.DateTime>> Codes = new Dictionary<string, KeyValuePair<string, System.DateTime>>();
        /// <summary>token → user guid, and user guid → its latest login token</summary>
        public static readonly Dictionary<string, string> Tokens = new Dictionary<string, string>();
        public static readonly Dictionary<string, string> LatestLogin = new Dictionary<string, string>();
        /// <summary>DiskSn → when its trial started</summary>
        public static readonly Dictionary<string, System.DateTime> TrialStarts = new Dictionary<string, System.DateTime>();

        // fonts, per user guid
        public static readonly Dictionary<string, FontList> PrivateFonts = new Dictionary<string, FontList>();
        public static readonly Dictionary<string, FontList> SystemLists = new Dictionary<string, FontList>();
        public static readonly Dictionary<string, FontList> Activated = new Dictionary<string, FontList>();
        public static readonly Dictionary<string, FontList> Favorites = new Dictionary<string, FontList>();
        public static readonly Dictionary<string, FontList> Groups = new Dictionary<string, FontList>();
        public static readonly HashSet<string> EffectFavorites = new HashSet<string>();
        /// <summary>local font file of each font id</summary>
        public static readonly Dictionary<int, string> FontFiles = new Dictionary<int, string>();
        /// <summary>this instance's own folder for the uploaded font files</summary>
        public static readonly string FileFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "FontCloudServer-" + System.Guid.NewGuid().ToString("N"))).FullName;

        // records
        public static readonly List<FontApplyItem> Applies = new List<FontApplyItem>();
        public static readonly List<object> Records = new List<object>();
        public static readonly HashSet<string> ReadMessages = new HashSet<string>();

        // enterprise
        public static readonly HashSet<string> PurchaseRequests = new HashSet<string>();

        public static void Load(string seedFile)
        {
            Seed = JsonConvert.DeserializeObject<Seed>(File.ReadAllText(seedFile));
            foreach (var font in Seed.Fonts)
            {
                FontFiles[font.Id] = font.StoreFileName;
            }
        }

        public static FontList Of(Dictionary<string, FontList> lists, string userGuid)
        {
            FontList list;
            if (!lists.TryGetValue(userGuid ?? "", out list))
            {
                lists[userGuid ?? ""] = list = new FontList();
            }
            return list;
        }
    }
}
