/*
 * Account tests run against the test cloud server that the "cloud" collection fixture starts. The
 * helpers build the common header parameters, make random phone numbers and run a caller's flow:
 * request a code, read it back from the server's output with CodeSentTo, then submit it. Each test
 * makes fresh numbers, emails or open ids, so tests that share the one server process don't
 * collide. The Async managers report through a handler, which Wait turns into a return value.
 * Expected refusals come back as a UserItem whose ExceptionCode the tests check.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using DrateRex;
using IxleTia;
using syneTia;
using Xunit;
using static Tests.CloudServer;

namespace Tests
{
    /// <summary>
    /// Puts this class in the shared CloudServer fixture's collection, and xUnit doesn't run tests
    /// of one collection in parallel.
    /// </summary>
    [Collection("cloud")]
    public class DrateRexAccountTests
    {
        /// <summary>
        /// Kept so the tests can read the codes the server printed.
        /// </summary>
        private readonly CloudServer _server;
        /// <summary>
        /// One shared Random, because Random instances created at almost the same moment can get
        /// the same seed and give the same numbers.
        /// </summary>
        private static readonly Random Random = new Random();

        public DrateRexAccountTests(CloudServer server)
        {
            _server = server;
        }

        /// <summary>
        /// With no diskSn this uses the machine's real volume serial. Tests pass "DISK-A" and
        /// "DISK-B" to act as two machines, and " " to send a blank DiskSn header.
        /// </summary>
        public static CommonParamModel Param(string diskSn = null) => new CommonParamModel
        {
            PlatformId = 1, ClientVersion = "1.0.0", ClientOemTag = "oem", DiskSn = diskSn ?? Machine.GetDiskVolumeSerialNumber()
        };

        /// <summary>
        /// Next's upper bound is exclusive, so the suffix runs from 10000000 to 99999999: always
        /// eight digits, giving an 11-digit number such as 13912345678.
        /// </summary>
        public static string NewTel() => "139" + Random.Next(10000000, 100000000);

        /// <summary>
        /// Registers a phone user with the code the stand-in sent, as a caller does.
        /// </summary>
        public UserItem RegisterPhoneUser(string tel, string pwd)
        {
            // The reply is thrown away; what matters is that the server prints the code.
            // CodeSentTo takes the Last matching line, which throws if no code has been printed
            // yet for this number, so the request must come first.
            Wait<UserItem>(h => UserAuthSmsManager.GetRegisterSmsCodeAsync(new UserItem { Tel = tel }, Param(), h.Invoke));
            var code = _server.CodeSentTo(tel, "Register");
            return Wait<UserItem>(h => UserRegisterManager.RegisterPhoneUserAsync(new UserItem { Tel = tel, Pwd = pwd, TelCode = code }, h.Invoke));
        }

        /// <summary>
        /// A null param falls back to Param(), the real disk serial.
        /// </summary>
        public static UserItem Login(UserItem user, CommonParamModel param = null) =>
            Wait<UserItem>(h => UserLoginManager.LoginAsync(user, param ?? Param(), h.Invoke));

        [Fact]
        public void RegisterByPhoneThenLogIn()
        {
            var tel = NewTel();
            var registered = RegisterPhoneUser(tel, "pw-1");
            // The server's message is passed as the assertion message, so a failure shows why the
            // server refused.
            Assert.False(registered.Exception, registered.ExceptionMessage);
            Assert.True(registered.IsTelBinded);
            var user = Login(new UserItem { Tel = tel, Pwd = "pw-1" });
            Assert.False(user.Exception, user.ExceptionMessage);
            Assert.Equal(registered.Guid, user.Guid);
            Assert.False(string.IsNullOrWhiteSpace(user.Token));
            // The login reply doesn't send the password back.
            Assert.Null(user.Pwd);
        }

        [Fact]
        public void PhoneRegistrationRules()
        {
            var tel = NewTel();
            Wait<UserItem>(h => UserAuthSmsManager.GetRegisterSmsCodeAsync(new UserItem { Tel = tel }, Param(), h.Invoke));
            // A code was requested, but "000000" is wrong, so this is refused with 006010.
            var wrongCode = Wait<UserItem>(h => UserRegisterManager.RegisterPhoneUserAsync(new UserItem { Tel = tel, Pwd = "x", TelCode = "000000" }, h.Invoke));
            Assert.Equal("006010", wrongCode.ExceptionCode);
            // This requests a new code and registers with it, so the number is now taken.
            RegisterPhoneUser(tel, "x");
            // A register code for a number that is already registered is refused with 002005.
            var again = Wait<UserItem>(h => UserAuthSmsManager.GetRegisterSmsCodeAsync(new UserItem { Tel = tel }, Param(), h.Invoke));
            Assert.Equal("002005", again.ExceptionCode);
            // " " is not null, so Param sends it as DiskSn, and the server refuses the blank
            // header with 000004.
            var badHeader = Wait<UserItem>(h => UserAuthSmsManager.GetRegisterSmsCodeAsync(new UserItem { Tel = NewTel() }, Param(" "), h.Invoke));
            Assert.Equal("000004", badHeader.ExceptionCode);
        }

        [Fact]
        public void LoginRefusals()
        {
            var tel = NewTel();
            RegisterPhoneUser(tel, "right");
            // Wrong password gives 006015, unknown phone 006013, unknown email 006014.
            Assert.Equal("006015", Login(new UserItem { Tel = tel, Pwd = "wrong" }).ExceptionCode);
            Assert.Equal("006013", Login(new UserItem { Tel = NewTel(), Pwd = "x" }).ExceptionCode);
            Assert.Equal("006014", Login(new UserItem { Email = "nobody@example.com", Pwd = "x" }).ExceptionCode);
            // no password and no open id: a trial, which is never granted here
            Assert.Equal("004001", Login(new UserItem()).ExceptionCode);
            // A trial login that carries only a disk serial is refused the same way.
            Assert.Equal("004001", Wait<UserItem>(h => UserLoginManager.LoginByTrialAsync(new UserItem { Disksn = "D1" }, h.Invoke)).ExceptionCode);
        }

        [Fact]
        public void RegisterByEmailThenLogIn()
        {
            var email = Guid.NewGuid().ToString("N") + "@example.com";
            Wait<UserItem>(h => UserAuthEmailManager.GetRegisterEmailCodeAsync(new UserItem { Email = email }, h.Invoke));
            // The code is sent a second time; CodeSentTo picks the last line, so the code from the
            // resend is the one submitted.
            Wait<UserItem>(h => UserRegisterManager.ResendRegisterEmailAsync(new UserItem { Email = email }, h.Invoke));
            var code = _server.CodeSentTo(email, "Register");
            // Email codes travel in the TelCode field as well.
            var registered = Wait<UserItem>(h => UserRegisterManager.RegisterEmailUserAsync(new UserItem { Email = email, Pwd = "mail-pw", TelCode = code }, h.Invoke));
            Assert.True(registered.IsEmailBinded);
            var user = Wait<UserItem>(h => UserLoginManager.LoginByEmailAsync(new UserItem { Email = email, Pwd = "mail-pw" }, Param(), h.Invoke));
            Assert.Equal(registered.Guid, user.Guid);
            Assert.NotNull(user.Token);
        }

        [Fact]
        public void ThirdPartyLoginRegistersOnce()
        {
            var openId = "qq-" + Guid.NewGuid().ToString("N");
            // Login with only a QQ open id takes the third-party path, and the first call creates
            // the account.
            var first = Login(new UserItem { QqOpenId = openId });
            Assert.True(first.IsQqBinded);
            var second = Wait<UserItem>(h => UserLoginManager.LoginByQqAsync(new UserItem { QqOpenId = openId }, h.Invoke));
            Assert.Equal(first.Guid, second.Guid);
            // Same account, but each login issues a new token.
            Assert.NotEqual(first.Token, second.Token);
            // An open id of a different provider makes a separate account.
            var zbj = Wait<UserItem>(h => UserLoginManager.LoginByZbjAsync(new UserItem { ZbjOpenId = "z-" + openId }, Param(), h.Invoke));
            Assert.True(zbj.IsZbjBinded);
            Assert.NotEqual(first.Guid, zbj.Guid);
        }

        [Fact]
        public void ResetPhonePassword()
        {
            var tel = NewTel();
            RegisterPhoneUser(tel, "old");
            Wait<UserItem>(h => UserAuthSmsManager.GetResetPwdSmsCodeAsync(new UserItem { Tel = tel }, Param(), h.Invoke));
            // CodeSentTo matches on the purpose, so the Register code printed earlier for this
            // number isn't picked up.
            var code = _server.CodeSentTo(tel, "ResetPwd");
            var reset = Wait<UserItem>(h => UserRegisterManager.ResetPhonePwdAsync(new UserItem { Tel = tel, Pwd = "new", TelCode = code }, h.Invoke));
            Assert.False(reset.Exception, reset.ExceptionMessage);
            // After the reset the old password is refused with 006015, and only the new one works.
            Assert.Equal("006015", Login(new UserItem { Tel = tel, Pwd = "old" }).ExceptionCode);
            Assert.False(Login(new UserItem { Tel = tel, Pwd = "new" }).Exception);
            // Asking for a reset code for an unregistered number gives 002002.
            var unknown = Wait<UserItem>(h => UserAuthSmsManager.GetResetPwdSmsCodeAsync(new UserItem { Tel = NewTel() }, Param(), h.Invoke));
            Assert.Equal("002002", unknown.ExceptionCode);
        }

        [Fact]
        public void BindAndUnbind()
        {
            var qqUser = Login(new UserItem { QqOpenId = "qq-" + Guid.NewGuid().ToString("N") });
            var tel = NewTel();
            Wait<UserItem>(h => UserAuthSmsManager.GetBindTelSmsCodeAsync(new UserItem { Tel = tel }, Param(), h.Invoke));
            var code = _server.CodeSentTo(tel, "BindTel");
            // Binds a phone to the QQ-only account by Guid, using a code requested for the BindTel
            // purpose.
            var bound = Wait<UserItem>(h => UserBindManager.BindUserTelAsync(new UserItem { Guid = qqUser.Guid, Tel = tel, TelCode = code }, h.Invoke));
            Assert.True(bound.IsTelBinded);
            Assert.Equal(tel, bound.Tel);

            var other = Login(new UserItem { WeChatOpenId = "wx-" + Guid.NewGuid().ToString("N") });
            // The QQ open id already belongs to qqUser, so another account binding it is refused
            // with 006001.
            var used = Wait<UserItem>(h => UserBindManager.BindUserQqAsync(new UserItem { Guid = other.Guid, QqOpenId = qqUser.QqOpenId }, h.Invoke));
            Assert.Equal("006001", used.ExceptionCode);
            var unbound = Wait<UserItem>(h => UserBindManager.UnbindUserQqAsync(new UserItem { Guid = qqUser.Guid }, h.Invoke));
            Assert.False(unbound.IsQqBinded);
            // The synchronous bind-state read shows the unbinding took effect and the phone
            // binding survived it.
            var state = UserProfileManager.GetUserBindState(new UserItem { Guid = qqUser.Guid });
            Assert.True(state.IsTelBinded);
            Assert.False(state.IsQqBinded);

            var email = Guid.NewGuid().ToString("N") + "@example.com";
            Wait<UserItem>(h => UserAuthEmailManager.GetBindEmailCodeAsync(new UserItem { Email = email }, h.Invoke));
            // Wait blocks until the code request finishes, so reading the code inline in the same
            // call is safe.
            var withEmail = Wait<UserItem>(h => UserBindManager.BindUserEmailByCodeAsync(new UserItem { Guid = other.Guid, Email = email, TelCode = _server.CodeSentTo(email, "BindEmail") }, h.Invoke));
            Assert.True(withEmail.IsEmailBinded);
        }

        [Fact]
        public void ClosedAccountCannotLogIn()
        {
            var tel = NewTel();
            var user = RegisterPhoneUser(tel, "pw");
            // Closing needs both the Guid and the phone of the account.
            var closed = Wait<UserItem>(h => UserCloseManager.CloseTelUserAsync(new UserItem { Guid = user.Guid, Tel = tel }, h.Invoke));
            Assert.True(closed.IsDisabled);
            // Only the Exception flag is checked here, not a particular code.
            Assert.True(Login(new UserItem { Tel = tel, Pwd = "pw" }).Exception);
        }

        [Fact]
        public void UpdateProfileAndUploadPhoto()
        {
            var user = RegisterPhoneUser(NewTel(), "pw");
            // Only the Guid and two fields are sent; the reply carries the stored values.
            var updated = Wait<UserItem>(h => UserProfileManager.UpdateUserItemAsync(new UserItem { Guid = user.Guid, Name = "Li Lei", City = "Hangzhou" }, h.Invoke));
            Assert.Equal("Li Lei", updated.Name);
            byte[] png;
            // A 4×4 PNG with one red pixel: a small but valid image whose bytes are kept for the
            // comparison below.
            using (var bitmap = new Bitmap(4, 4))
            using (var ms = new MemoryStream())
            {
                bitmap.SetPixel(1, 1, Color.Red);
                bitmap.Save(ms, ImageFormat.Png);
                png = ms.ToArray();
            }
            var withPhoto = Wait<UserItem>(h => UserProfileManager.UploadUserPhotoAsync(new UserItem { Guid = user.Guid, PhotoBase64String = Convert.ToBase64String(png), PhotoFileName = "me.png" }, h.Invoke));
            // Byte-for-byte equality: the file at PhotoUrl is the image exactly as uploaded.
            Assert.Equal(png, Download(withPhoto.PhotoUrl));
            var read = Wait<UserItem>(h => UserProfileManager.GetUserItemByGuidAsync(new UserItem { Guid = user.Guid }, h.Invoke));
            Assert.Equal("Hangzhou", read.City);
            // A fresh read by Guid returns the saved City and the same photo URL.
            Assert.Equal(withPhoto.PhotoUrl, read.PhotoUrl);
        }

        [Fact]
        public void MembershipIsNotGranted()
        {
            var qqUser = Login(new UserItem { QqOpenId = "qq-" + Guid.NewGuid().ToString("N") });
            // Refused with 004004 for a QQ account, and with 004001 for a phone account.
            Assert.Equal("004004", Wait<UserItem>(h => MemberShipManager.FreeTrialMemberAsync(new UserItem { Guid = qqUser.Guid }, h.Invoke)).ExceptionCode);
            var phoneUser = RegisterPhoneUser(NewTel(), "pw");
            Assert.Equal("004001", Wait<UserItem>(h => MemberShipManager.FreeTrialMemberAsync(new UserItem { Guid = phoneUser.Guid }, h.Invoke)).ExceptionCode);
            var info = Wait<UserItem>(h => MemberShipManager.GetMembershipInfoAsync(new UserItem { Guid = phoneUser.Guid }, h.Invoke));
            // MembershipStatus is read only after UpdateMembershipStatus has run on the returned
            // info.
            info.UpdateMembershipStatus();
            Assert.Equal(0, info.MembershipStatus);
        }

        [Fact]
        public void AdminLogin()
        {
            // AdminUserManager.Login is synchronous; the server accepts only these credentials.
            Assert.False(AdminUserManager.Login(new AdminUserItem { Uid = "admin", Pwd = "admin-secret" }).Exception);
            Assert.Equal("006015", AdminUserManager.Login(new AdminUserItem { Uid = "admin", Pwd = "guess" }).ExceptionCode);
        }

        [Fact]
        public void ReloginElsewhereIsDetected()
        {
            var tel = NewTel();
            RegisterPhoneUser(tel, "pw");
            var first = Login(new UserItem { Tel = tel, Pwd = "pw" }, Param("DISK-A"));
            // The token from the DISK-A login passes while it is still the latest login.
            Assert.False(Wait<UserItem>(h => UserLoginManager.DetectsUserReloginByIPAsync(first, Param("DISK-A"), h.Invoke)).Exception);
            var second = Login(new UserItem { Tel = tel, Pwd = "pw" }, Param("DISK-B"));
            // After the same user logs in from DISK-B, the first token is reported as a relogin
            // elsewhere with 005002.
            Assert.Equal("005002", Wait<UserItem>(h => UserLoginManager.DetectsUserReloginByIPAsync(first, Param("DISK-A"), h.Invoke)).ExceptionCode);
            // The newer login still checks out and returns its own user.
            Assert.Equal(second.Guid, Wait<UserItem>(h => UserLoginManager.DetectsUserReloginByIPAsync(second, Param("DISK-B"), h.Invoke)).Guid);
            // A token the server never issued gives 005001.
            Assert.Equal("005001", Wait<UserItem>(h => UserLoginManager.DetectsUserReloginByIPAsync(new UserItem { Token = "stale" }, Param(), h.Invoke)).ExceptionCode);
        }
    }
}
