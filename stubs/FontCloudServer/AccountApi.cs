/*
 * Stand-in for the cloud service's account endpoints (see Program.cs): sign-in, codes sent by SMS
 * and e-mail (written to this console instead), registration, binding, closing, profiles,
 * membership and admin sign-in. Membership is billing and always answers unpaid; a trial is always
 * answered as expired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxleTia;
using Newtonsoft.Json;
using static FontCloudServer.Program;

namespace FontCloudServer
{
    /// <summary>
    /// Register fills the shared Program.Handlers table with one delegate per "ApiUrlName/Method"
    /// key. Each handler reads the body as a UserItem through Call.Read and answers either Refuse
    /// with a six-digit code, or Reply, which gives a JSON round-trip copy of the stored user with
    /// Pwd set to null. All state lives in Store: Users, Tokens (token → Guid), LatestLogin (Guid →
    /// "token|DiskSn"), Codes ("address|purpose" → code, expiring ten minutes after sending) and
    /// TrialStarts. Within Register, the email code handlers must be added before the two Resend
    /// entries, because those copy the already stored delegates. A code is used up once TakeCode
    /// accepts it, so SendCode has to run again before the next RegisterUser, ResetPwd, BindAddress
    /// or BindToTelUser for the same address and purpose. Every sign-in issues a new token and
    /// overwrites LatestLogin while older tokens stay in Tokens; for an older token, DetectsRelogin
    /// therefore finds the Guid but answers 005002.
    /// </summary>
    public static class AccountApi
    {
        private static readonly Random Random = new Random();

        public static void Register()
        {
            const string login = "UserLoginManagerApiUrl/";
            Handlers[login + "LoginByTel"] = c => Login(c, Find(u => u.Tel, c.Read<UserItem>().Tel), "006013");
            Handlers[login + "LoginByEmail"] = c => Login(c, Find(u => u.Email, c.Read<UserItem>().Email), "006014");
            Handlers[login + "LoginByThirdParty"] = c => LoginByOpenId(c, c.Read<UserItem>());
            Handlers[login + "LoginByQq"] = c => LoginByOpenId(c, new UserItem { QqOpenId = c.Read<UserItem>().QqOpenId ?? "" });
            Handlers[login + "LoginByWeChat"] = c => LoginByOpenId(c, new UserItem { WeChatOpenId = c.Read<UserItem>().WeChatOpenId ?? "" });
            Handlers[login + "LoginByZbj"] = c => LoginByOpenId(c, new UserItem { ZbjOpenId = c.Read<UserItem>().ZbjOpenId ?? "" });
            Handlers[login + "LoginByTrial"] = Trial;
            Handlers["UserTrialApiUrl"] = Trial;
            Handlers["UserLoginManager_DetectsUserReloginByIPApiUrl"] = DetectsRelogin;

            const string sms = "UserAuthSmsManagerApiUrl/";
            Handlers[sms + "GetRegisterSmsCode"] = c => SendCode(c, u => u.Tel, "Register", false, "002005");
            Handlers[sms + "GetResetPwdSmsCode"] = c => SendCode(c, u => u.Tel, "ResetPwd", true, "002002");
            Handlers[sms + "GetBindTelSmsCode"] = c => SendCode(c, u => u.Tel, "BindTel", false, "002005");
            Handlers[sms + "GetBindToTelSmsCode"] = c => SendCode(c, u => u.Tel, "BindToTel", true, "002002");
            Handlers[sms + "GetChangeTelSmsCode"] = c => SendCode(c, u => u.Tel, "ChangeTel", false, "002005");
            const string email = "UserAuthEmailManagerApiUrl/";
            Handlers[email + "GetRegisterEmailCode"] = c => SendCode(c, u => u.Email, "Register", false, "003005");
            Handlers[email + "GetResetPwdEmailCode"] = c => SendCode(c, u => u.Email, "ResetPwd", true, "003002");
            Handlers[email + "GetBindEmailCode"] = c => SendCode(c, u => u.Email, "BindEmail", false, "003005");

            const string register = "UserRegisterManagerApiUrl/";
            Handlers[register + "RegisterPhoneUser"] = c => RegisterUser(c, u => u.Tel, "002005");
            Handlers[register + "RegisterEmailUser"] = c => RegisterUser(c, u => u.Email, "003005");
            Handlers[register + "ResetPhonePwd"] = c => ResetPwd(c, u => u.Tel, "002002");
            Handlers[register + "ResetEmailPwd"] = c => ResetPwd(c, u => u.Email, "003002");
            Handlers[register + "ResendRegisterEmail"] = Handlers[email + "GetRegisterEmailCode"];
            Handlers[register + "ResendResetPwdEmail"] = Handlers[email + "GetResetPwdEmailCode"];

            const string bind = "UserBindManagerApiUrl/";
            Handlers[bind + "BindUserTel"] = c => BindAddress(c, u => u.Tel, (u, v) => { u.Tel = v; u.IsTelBinded = true; }, "BindTel", "002005");
            Handlers[bind + "BindUserNewTel"] = c => BindAddress(c, u => u.Tel, (u, v) => { u.Tel = v; u.IsTelBinded = true; }, "ChangeTel", "002005");
            Handlers[bind + "BindUserEmailByCode"] = c => BindAddress(c, u => u.Email, (u, v) => { u.Email = v; u.IsEmailBinded = true; }, "BindEmail", "003005");
            Handlers[bind + "BindToTelUser"] = BindToTelUser;
            Handlers[bind + "UnbindUserEmail"] = c => Change(c, u => { u.Email = null; u.IsEmailBinded = false; });
            Handlers[bind + "BindUserQq"] = c => BindOpenId(c, u => u.QqOpenId, (u, v) => { u.QqOpenId = v; u.IsQqBinded = v != null; }, "006001");
            Handlers[bind + "UnbindUserQq"] = c => Change(c, u => { u.QqOpenId = null; u.IsQqBinded = false; });
            Handlers[bind + "BindUserWeChat"] = c => BindOpenId(c, u => u.WeChatOpenId, (u, v) => { u.WeChatOpenId = v; u.IsWeChatBinded = v != null; }, "006003");
            Handlers[bind + "UnbindUserWeChat"] = c => Change(c, u => { u.WeChatOpenId = null; u.IsWeChatBinded = false; });

            foreach (var close in new[] { "CloseTelUser", "CloseEmailUser", "CloseQqUser", "CloseWeChatUser" })
            {
                Handlers["UserCloseManagerApiUrl/" + close] = c => Change(c, u => u.IsDisabled = true);
            }

            const string profile = "UserProfileManagerApiUrl/";
            Handlers[profile + "GetUserBindState"] = c => Change(c, u => { });
            Handlers[profile + "GetUserItemByGuid"] = c => Change(c, u => { });
            Handlers[profile + "UpdateUserItem"] = c =>
            {
                var sent = c.Read<UserItem>();
                return Change(c, u =>
                {
                    u.Name = sent.Name; u.Sex = sent.Sex; u.Company = sent.Company; u.College = sent.College; u.City = sent.City;
                    u.Dept = sent.Dept; u.Address = sent.Address; u.Career = sent.Career; u.WorkUrl = sent.WorkUrl;
                });
            };
            Handlers[profile + "UploadUserPhoto"] = c =>
            {
                var sent = c.Read<UserItem>();
                if (string.IsNullOrWhiteSpace(sent.PhotoBase64String) || string.IsNullOrWhiteSpace(sent.PhotoFileName))
                    return Refuse<UserItem>("000001");
                return Change(c, u => u.PhotoUrl = Keep("photo/" + u.Guid + "/" + sent.PhotoFileName, Convert.FromBase64String(sent.PhotoBase64String)));
            };

            // billing: no membership is ever granted here
            Handlers["MemberShipManagerFreeTrialMemberApiUrl"] = c =>
            {
                var user = ByGuid(c.Read<UserItem>().Guid);
                return Refuse<UserItem>(user == null || !user.IsTelBinded ? "004004" : "004001");
            };
            Handlers["MemberShipManagerGetMembershipInfoApiUrl"] = c => Change(c, u => { });

            Handlers["AdminUserManagerUrl/Login"] = c =>
            {
                var sent = c.Read<AdminUserItem>();
                var admin = Store.Seed.Admins.FirstOrDefault(a => a.Uid == sent.Uid && a.Pwd == sent.Pwd);
                return admin == null ? Refuse<AdminUserItem>("006015") : new AdminUserItem { Id = admin.Id, Uid = admin.Uid, Token = Guid.NewGuid().ToString("N") };
            };
        }

        public static UserItem ByGuid(string guid)
        {
            return Store.Users.FirstOrDefault(u => u.Guid == guid && !string.IsNullOrEmpty(guid));
        }

        private static UserItem Find(Func<UserItem, string> address, string value)
        {
            return string.IsNullOrWhiteSpace(value) ? null : Store.Users.FirstOrDefault(u => address(u) == value);
        }

        /// <summary>
        /// What the client gets back of a stored user: a copy without the password.
        /// </summary>
        private static UserItem Reply(UserItem user)
        {
            var copy = JsonConvert.DeserializeObject<UserItem>(JsonConvert.SerializeObject(user));
            copy.Pwd = null;
            return copy;
        }

        private static UserItem NewUser(UserItem sent)
        {
            var user = new UserItem
            {
                Id = Store.NextId(), Guid = Guid.NewGuid().ToString(), Tel = sent.Tel, Email = sent.Email, Pwd = sent.Pwd,
                QqOpenId = sent.QqOpenId, WeChatOpenId = sent.WeChatOpenId, ZbjOpenId = sent.ZbjOpenId, Name = sent.Name
            };
            user.IsTelBinded = !string.IsNullOrWhiteSpace(user.Tel);
            user.IsEmailBinded = !string.IsNullOrWhiteSpace(user.Email);
            user.IsQqBinded = !string.IsNullOrWhiteSpace(user.QqOpenId);
            user.IsWeChatBinded = !string.IsNullOrWhiteSpace(user.WeChatOpenId);
            user.IsZbjBinded = !string.IsNullOrWhiteSpace(user.ZbjOpenId);
            Store.Users.Add(user);
            return user;
        }

        private static object Login(Call call, UserItem user, string missingCode)
        {
            if (user == null) return Refuse<UserItem>(missingCode);
            if (user.Pwd != call.Read<UserItem>().Pwd) return Refuse<UserItem>("006015");
            return IssueToken(call, user);
        }

        private static object IssueToken(Call call, UserItem user)
        {
            if (user.IsDisabled) return Refuse<UserItem>("000000");
            user.Token = Guid.NewGuid().ToString("N");
            Store.Tokens[user.Token] = user.Guid;
            Store.LatestLogin[user.Guid] = user.Token + "|" + call.Headers["DiskSn"];
            return Reply(user);
        }

        private static object LoginByOpenId(Call call, UserItem sent)
        {
            var user = Find(u => u.QqOpenId, sent.QqOpenId) ?? Find(u => u.WeChatOpenId, sent.WeChatOpenId) ?? Find(u => u.ZbjOpenId, sent.ZbjOpenId);
            if (user == null)
            {
                if (string.IsNullOrWhiteSpace(sent.QqOpenId) && string.IsNullOrWhiteSpace(sent.WeChatOpenId) && string.IsNullOrWhiteSpace(sent.ZbjOpenId))
                    return Refuse<UserItem>("006016");
                user = NewUser(new UserItem { QqOpenId = sent.QqOpenId, WeChatOpenId = sent.WeChatOpenId, ZbjOpenId = sent.ZbjOpenId, Name = sent.Name });
            }
            return IssueToken(call, user);
        }

        /// <summary>
        /// A trial check: the trial's start is kept per disk, and the trial is answered as over.
        /// </summary>
        private static object Trial(Call call)
        {
            var diskSn = call.Read<UserItem>().Disksn ?? call.Headers["DiskSn"] ?? "";
            if (!Store.TrialStarts.ContainsKey(diskSn)) Store.TrialStarts[diskSn] = DateTime.Now;
            return Refuse<UserItem>("004001");
        }

        private static object DetectsRelogin(Call call)
        {
            var sent = call.Read<UserItem>();
            string guid;
            if (string.IsNullOrWhiteSpace(sent.Token) || !Store.Tokens.TryGetValue(sent.Token, out guid)) return Refuse<UserItem>("005001");
            var latest = Store.LatestLogin[guid].Split('|');
            if (latest[0] != sent.Token) return Refuse<UserItem>("005002");
            return Reply(ByGuid(guid));
        }

        private static string CodeKey(string address, string purpose)
        {
            return address + "|" + purpose;
        }

        private static object SendCode(Call call, Func<UserItem, string> address, string purpose, bool mustExist, string refuseCode)
        {
            var sent = call.Read<UserItem>();
            var value = address(sent);
            if (string.IsNullOrWhiteSpace(value)) return Refuse<UserItem>(refuseCode.StartsWith("002") ? "002001" : "003001");
            if ((Find(address, value) != null) != mustExist) return Refuse<UserItem>(refuseCode);
            var code = Random.Next(100000, 1000000).ToString();
            Store.Codes[CodeKey(value, purpose)] = new KeyValuePair<string, DateTime>(code, DateTime.Now.AddMinutes(10));
            Console.WriteLine("sent: code {0} to {1} for {2}", code, value, purpose);
            return new UserItem { Tel = sent.Tel, Email = sent.Email };
        }

        /// <summary>
        /// Checks and uses up the code sent to the address for the purpose.
        /// </summary>
        private static bool TakeCode(string address, string purpose, string code)
        {
            KeyValuePair<string, DateTime> sent;
            var key = CodeKey(address, purpose);
            if (address == null || !Store.Codes.TryGetValue(key, out sent) || sent.Key != code || sent.Value < DateTime.Now) return false;
            Store.Codes.Remove(key);
            return true;
        }

        private static object RegisterUser(Call call, Func<UserItem, string> address, string usedCode)
        {
            var sent = call.Read<UserItem>();
            if (string.IsNullOrWhiteSpace(sent.Pwd) || !TakeCode(address(sent), "Register", sent.TelCode)) return Refuse<UserItem>("006010");
            if (Find(address, address(sent)) != null) return Refuse<UserItem>(usedCode);
            return Reply(NewUser(sent));
        }

        private static object ResetPwd(Call call, Func<UserItem, string> address, string missingCode)
        {
            var sent = call.Read<UserItem>();
            var user = Find(address, address(sent));
            if (user == null) return Refuse<UserItem>(missingCode);
            if (string.IsNullOrWhiteSpace(sent.Pwd) || !TakeCode(address(sent), "ResetPwd", sent.TelCode)) return Refuse<UserItem>("006010");
            user.Pwd = sent.Pwd;
            return Reply(user);
        }

        /// <summary>
        /// Changes the user named by Guid and returns it.
        /// </summary>
        private static object Change(Call call, Action<UserItem> change)
        {
            var user = ByGuid(call.Read<UserItem>().Guid);
            if (user == null) return Refuse<UserItem>("000000");
            change(user);
            return Reply(user);
        }

        private static object BindAddress(Call call, Func<UserItem, string> address, Action<UserItem, string> set, string purpose, string usedCode)
        {
            var sent = call.Read<UserItem>();
            if (Find(address, address(sent)) != null) return Refuse<UserItem>(usedCode);
            if (!TakeCode(address(sent), purpose, sent.TelCode)) return Refuse<UserItem>("006010");
            return Change(call, u => set(u, address(sent)));
        }

        private static object BindOpenId(Call call, Func<UserItem, string> openId, Action<UserItem, string> set, string usedCode)
        {
            var sent = call.Read<UserItem>();
            if (string.IsNullOrWhiteSpace(openId(sent))) return Refuse<UserItem>("006016");
            if (Find(openId, openId(sent)) != null) return Refuse<UserItem>(usedCode);
            return Change(call, u => set(u, openId(sent)));
        }

        /// <summary>
        /// Moves the calling account's open ids onto the phone user and closes the calling account.
        /// </summary>
        private static object BindToTelUser(Call call)
        {
            var sent = call.Read<UserItem>();
            var telUser = Find(u => u.Tel, sent.Tel);
            var user = ByGuid(sent.Guid);
            if (telUser == null) return Refuse<UserItem>("002002");
            if (user == null) return Refuse<UserItem>("000000");
            if (!TakeCode(sent.Tel, "BindToTel", sent.TelCode)) return Refuse<UserItem>("006010");
            telUser.QqOpenId = telUser.QqOpenId ?? user.QqOpenId;
            telUser.WeChatOpenId = telUser.WeChatOpenId ?? user.WeChatOpenId;
            telUser.ZbjOpenId = telUser.ZbjOpenId ?? user.ZbjOpenId;
            telUser.IsQqBinded = telUser.QqOpenId != null;
            telUser.IsWeChatBinded = telUser.WeChatOpenId != null;
            telUser.IsZbjBinded = telUser.ZbjOpenId != null;
            user.QqOpenId = user.WeChatOpenId = user.ZbjOpenId = null;
            user.IsDisabled = true;
            return Reply(telUser);
        }
    }
}
