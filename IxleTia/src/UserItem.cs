/*
 * Holds a user's profile, bindings, font lists, client details and membership data; it can be
 * built from JSON and can derive its own membership state. Both update methods first fall back
 * from MemberLimitTimeStamp to TrialMemberLimitTimeStamp, then compute MemberLimitDays and
 * MembershipStatus from that date, and the Ex variant also scales the status by
 * MembershipIdentifyTag. MembershipStatus is overwritten on every call, but MemberLimitDays only
 * when a stamp exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using syneTia;
using Newtonsoft.Json;

namespace IxleTia
{
    public class UserItem : BaseDataEntity
    {
        public UserItem() { }
        public UserItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage) { }
        public UserItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage) { }

         public UserItem(IDataReader dataReader) : base(dataReader) { }

        public string Tel { get; set; }
        public bool IsTelBinded { get; set; }
        public string TelCode { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// EmailPre, PwdReset, PhotoImage and TrialMemberLimitTimeStamp are JsonIgnore, so
        /// GetEntityByJson never fills them and serialized users omit them; the trial stamp reaches
        /// the status methods only when it is set by other means.
        /// </summary>
        [JsonIgnore]
        public string EmailPre { get; set; }
        public bool IsEmailBinded { get; set; }
        public string ThirdPartyTag { get; set; }
        public string QqOpenId { get; set; }
        public bool IsQqBinded { get; set; }
        public string WeChatOpenId { get; set; }
        public string WeChatUnionId { get; set; }
        public bool IsWeChatBinded { get; set; }
        public string ZbjOpenId { get; set; }
        public bool IsZbjBinded { get; set; }
        public string AliUserId { get; set; }

        public string Pwd { get; set; }
        [JsonIgnore]
        public string PwdReset { get; set; }

        public string Uid { get; set; }
        public string Name { get; set; }
        public string Sex { get; set; }
        public string Company { get; set; }
        public string College { get; set; }
        public string City { get; set; }
        public string Dept { get; set; }
        public string Address { get; set; }
        public string Career { get; set; }
        public string PhotoUrl { get; set; }
        [JsonIgnore]
        public Image PhotoImage { get; set; }
        public string PhotoFileName { get; set; }
        public string PhotoBase64String { get; set; }
        public string WorkUrl { get; set; }
        public FontList Fonts { get; set; }
        public FontList Activates { get; set; }
        public int ActivateCount { get; set; }
        public FontList Favorites { get; set; }
        public List<int> FavoriteIds { get; set; }
        public FontList Systems { get; set; }
        public FontList Personals { get; set; }
        public int GroupCount { get; set; }
        public int GroupFontCount { get; set; }
        public int PrivateCount { get; set; }
        public int PlatformId { get; set; }
        public string ClientVersion { get; set; }
        public string ClientOemTag { get; set; }
        public string Disksn { get; set; }
        public List<string> UriList { get; set; }

        public bool IsAdvanced { get; set; }
        public bool IsActivated { get; set; }
        public bool AutoLogin { get; set; }

        public string RegisterSource { get; set; }

        public List<int> FavourIds { get; set; }


        /// <summary>
        /// Neither update method reads or writes LimitDays or LimitTimeStamp; membership uses only
        /// the Member-prefixed fields.
        /// </summary>
        public int LimitDays { get; set; }
        public string LimitTimeStamp { get; set; }
        public int MembershipStatus { get; set; }
        public string MembershipIdentifyTag { get; set; }
        public int MemberLimitDays { get; set; }
        public string MemberLimitTimeStamp { get; set; }
        [JsonIgnore]
        public string TrialMemberLimitTimeStamp { get; set; }
        public bool IsPartner { get; set; }

        public static UserItem GetEntityByJson(string json)
        {
            // Blank input returns a flagged item with the ArgumentNullException message instead of
            // throwing.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new UserItem() { Exception = true, ExceptionMessage = new ArgumentNullException("json").Message };
            }

            try
            {
                return JsonConvert.DeserializeObject<UserItem>(json);
            }

            catch (Exception ex)
            {
                // Any Json.NET failure, such as malformed text or a type mismatch, returns a fresh
                // item with Exception set and that exception's message.
                return new UserItem() { Exception = true, ExceptionMessage = ex.Message };
            }
        }

        public void UpdateMembershipStatus()
        {
            // The trial stamp is copied into MemberLimitTimeStamp itself, so after this call the
            // object reports the trial date as its member date, and any later call sees that
            // copied date.
            if (string.IsNullOrWhiteSpace(MemberLimitTimeStamp) && !string.IsNullOrWhiteSpace(TrialMemberLimitTimeStamp))
            {
                MemberLimitTimeStamp = TrialMemberLimitTimeStamp;
            }

            if (!string.IsNullOrWhiteSpace(MemberLimitTimeStamp))
            {
                // Only exact yyyyMMdd text parses; other text throws FormatException out of this
                // method, and the trial copy made above stays in place.
                DateTime date = DateTime.ParseExact(MemberLimitTimeStamp, "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture);
                // Days truncates toward zero: at 10:00, a stamp for today gives -10 hours and
                // tomorrow gives 14 hours, both 0 days and status 1, while yesterday gives -34
                // hours, -1 day, status -1.
                MemberLimitDays = (date - DateTime.Now).Days;
                MembershipStatus = MemberLimitDays >= 0 ? 1 : -1;
            }

            else
            {
                // With no member or trial stamp the status is 0, and MemberLimitDays keeps its
                // earlier value.
                MembershipStatus = 0;
            }
        }

        /// <summary>
        /// Works like UpdateMembershipStatus, except that MembershipIdentifyTag picks the status
        /// magnitude and the date picks only the sign.
        /// </summary>
        public void UpdateMembershipStatusEx()
        {
            if (string.IsNullOrWhiteSpace(MemberLimitTimeStamp) && !string.IsNullOrWhiteSpace(TrialMemberLimitTimeStamp))
            {
                MemberLimitTimeStamp = TrialMemberLimitTimeStamp;
            }

            if (!string.IsNullOrWhiteSpace(MemberLimitTimeStamp))
            {
                DateTime date = DateTime.ParseExact(MemberLimitTimeStamp, "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture);
                MemberLimitDays = (date - DateTime.Now).Days;
                // Matching is exact and case-sensitive, so a null tag or "personal" falls to
                // default and is treated as Personal, giving 1 or -1.
                switch (MembershipIdentifyTag)
                {
                    case "Personal":
                        MembershipStatus = MemberLimitDays >= 0 ? 1 : -1;
                        break;

                    case "EnterpriseAdmin":
                        MembershipStatus = MemberLimitDays >= 0 ? 2 : -2;
                        break;

                    case "EnterpriseMember":
                        MembershipStatus = MemberLimitDays >= 0 ? 3 : -3;
                        break;

                    default:
                        MembershipStatus = MemberLimitDays >= 0 ? 1 : -1;
                        break;
                }
            }

            else
            {
                // Without a stamp every tag yields 0, so a status of 0 does not show which tag the
                // user had.
                MembershipStatus = 0;
            }
        }
    }
}
