/*
 * Builds one shared table that maps six-digit error codes to bilingual error messages, filled once
 * by the static constructor and exposed through the field Dict. Each entry pairs a code with a
 * BaseExceptionEntity that repeats the same code and carries a dictionary holding a "Ch" message
 * in Chinese and an "En" message in English. The first three digits group the codes by area: 000
 * common, 001 basic API, 002 phone number, 003 email, 004 membership, 005 login session, 006 user,
 * 007 accounts, enterprises and font licensing. The last three digits number the entries within a
 * group. After the static constructor finishes, this class adds nothing more to the table.
 */
using syneTia;

namespace IxleTia
{
    /// <summary>
    /// Static holder with no instances; Dict is its only member, so every caller sees the same
    /// single table.
    /// </summary>
    public static class ExceptionItem
    {
        /// <summary>
        /// Assigned only by the static constructor. readonly stops the field from being pointed at
        /// another object, but it does not stop the contents of the BaseExceptionDict it refers to
        /// from changing.
        /// </summary>
        public static readonly BaseExceptionDict Dict;

        /// <summary>
        /// The runtime runs this exactly once, before Dict is first read, so no caller can see an
        /// unfilled table. If any Add here throws, the type fails to initialise and every later
        /// access to ExceptionItem throws TypeInitializationException.
        /// </summary>
        static ExceptionItem()
        {
            // ================================================
            // 公共模块 直接提示
            // 000xxx
            // ================================================
            var d00 = new BaseExceptionDict();

            // Every entry passes the same code twice, once as the key and once to
            // BaseExceptionEntity. A lookup by "000000" therefore finds an entity that reports
            // "000000". Keep both strings in step when adding or renumbering an entry. Each
            // message dictionary uses the keys "Ch" and "En", so a caller choosing a language by
            // those keys finds both in every entry.
            d00.Add("000000", new BaseExceptionEntity("000000", new System.Collections.Generic.Dictionary<string, string>()
            {
                {"Ch","访问受限"},
                {"En","Access rejected."}
            }));

            // 000001 covers request data that could not be parsed. Like the other 000 entries, it
            // is not tied to any one feature area.
            d00.Add("000001", new BaseExceptionEntity("000001", new System.Collections.Generic.Dictionary<string, string>()
            {
                {"Ch","数据解析失败"},
                {"En","Data parse fail."}
            }));

            // 000002 is the common authentication failure. The login-session cases that follow
            // later live under their own prefix, 005.
            d00.Add("000002", new BaseExceptionEntity("000002", new System.Collections.Generic.Dictionary<string, string>()
            {
                {"Ch","认证失败"},
                {"En","Authentication fail."}
            }));

            // 000003 is the catch-all for a failure during server-side processing, as opposed to
            // bad input from the caller.
            d00.Add("000003", new BaseExceptionEntity("000003", new System.Collections.Generic.Dictionary<string, string>()
            {
                {"Ch","后台处理异常"},
                {"En","Background exception."}
            }));

            // 000004 covers a request whose header failed validation. It is the last entry of the
            // 000 group, so a new common code would take 000005.
            d00.Add("000004", new BaseExceptionEntity("000004", new System.Collections.Generic.Dictionary<string, string>()
            {
                {"Ch","请求头验证失败"},
                {"En","Request header fail."}
            }));

            // ================================================
            // 基础API
            // 001xxx
            // ================================================
            d00.Add("001001"
                , new BaseExceptionEntity(
                    "001001"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", ""},
                        {"En", ""}
                    }
                )
            );

            // The 002 group holds phone-number errors numbered 002001 to 002005. Unlike 000, 001,
            // 006 and 007, it has no header comment; only the prefix marks it.
            d00.Add("002001"
                , new BaseExceptionEntity(
                    "002001"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "手机号无效"},
                        {"En", "Phone number is invalid."}
                    }
                )
            );

            // 002002 is the "does not exist" case. 002005 further down is its opposite, for a
            // number that already exists.
            d00.Add("002002"
                , new BaseExceptionEntity(
                    "002002"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "手机号不存在"},
                        {"En", "Phone number no exists."}
                    }
                )
            );

            // 002003 carries exactly the same texts as 003003. Only the code tells a phone-side
            // failure from an email-side one, so callers must branch on the code, not on the
            // message.
            d00.Add("002003"
                , new BaseExceptionEntity(
                    "002003"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "验证码发送失败"},
                        {"En", "Code sent fail."}
                    }
                )
            );

            // 002004 is the step after sending: the code was produced but could not be stored. It
            // pairs with 003004 in the email group.
            d00.Add("002004"
                , new BaseExceptionEntity(
                    "002004"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        { "Ch", "验证码记录失败" },
                        { "En", "Code record fail." }
                    }
                )
            );

            // 002005 is the same text as 006017 in the user group. The two codes share a message
            // but remain separate keys.
            d00.Add("002005"
                , new BaseExceptionEntity(
                    "002005"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "手机号已存在"},
                        {"En", "Phone number exists."}
                    }
                )
            );

            // The 003 group mirrors the 002 layout for email. The suffix has the same meaning in
            // both groups: 001 invalid, 002 does not exist, 003 code sending failed, 004 code
            // recording failed, 005 already exists. For example, 003004 is the email counterpart
            // of 002004.
            d00.Add("003001"
                , new BaseExceptionEntity(
                    "003001"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "邮箱地址无效"},
                        {"En", "Email is invalid."}
                    }
                )
            );

            // 003002 is the email counterpart of 002002.
            d00.Add("003002"
                , new BaseExceptionEntity(
                    "003002"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "邮箱不存在"},
                        {"En", "Email no exists."}
                    }
                )
            );

            // The same texts as 002003; see there.
            d00.Add("003003"
                , new BaseExceptionEntity(
                    "003003"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "验证码发送失败"},
                        {"En", "Code sent fail."}
                    }
                )
            );

            // The same texts as 002004; see there.
            d00.Add("003004"
                , new BaseExceptionEntity(
                    "003004"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        { "Ch", "验证码记录失败" },
                        { "En", "Code record fail." }
                    }
                )
            );


            // 003005 closes the email group. A new email error would take 003006.
            d00.Add("003005"
                , new BaseExceptionEntity(
                    "003005"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "邮箱已存在"},
                        {"En", "Email exists."}
                    }
                )
            );

            // The 004 group holds membership errors. 004001 is the expired-trial case, while
            // 004002 rejects a second trial.
            d00.Add("004001"
                , new BaseExceptionEntity(
                    "004001"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "会员试用过期"},
                        {"En", "Membership trial out of date."}
                    }
                )
            );

            // 004002 is raised when the account is already a trial member, so a repeated trial
            // request is reported rather than granted.
            d00.Add("004002"
                , new BaseExceptionEntity(
                    "004002"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "已经是试用会员"},
                        {"En", "Membership trial."}
                    }
                )
            );

            // The English text names the field MemberLimitTimeStamp. This entry reports that that
            // timestamp value had the wrong format.
            d00.Add("004003"
                , new BaseExceptionEntity(
                    "004003"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        { "Ch", "会员到期时间戳格式错误" },
                        { "En", "MemberLimitTimeStamp format error." }
                    }
                )
            );

            // 004004 and 004005 both concern the phone number linked to a membership: one for no
            // valid number bound, one for a number that already has member data.
            d00.Add("004004"
                , new BaseExceptionEntity(
                    "004004"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "未绑定有效手机号"},
                        {"En", "No valid phone number is bound."}
                    }
                )
            );

            // 004005 is the last membership code.
            d00.Add("004005"
                , new BaseExceptionEntity(
                    "004005"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "手机号已有会员信息"},
                        {"En", "The phone number has member information."}
                    }
                )
            );

            // The 005 group holds login-session errors: 005001 for an expired login, 005002 for a
            // session replaced by a login elsewhere.
            d00.Add("005001"
                , new BaseExceptionEntity(
                    "005001"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "登录过期"},
                        {"En", "The user login has expired."}
                    }
                )
            );

            // 005002 differs from 005001 in cause, so a client can tell the user why the session
            // ended.
            d00.Add("005002"
                , new BaseExceptionEntity(
                    "005002"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "已在其他设备登录"},
                        {"En", "Logged in on another device."}
                    }
                )
            );

            // ================================================
            // 用户
            // 006xxx
            // ================================================
            d00.Add("006001"
                , new BaseExceptionEntity(
                    "006001"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        { "Ch", "目标QQ已占用" },
                        { "En", "QQ used." }
                    }
                )
            );

            d00.Add("006002"
                , new BaseExceptionEntity(
                    "006002"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        { "Ch", "目标QQ已占用" },
                        { "En", "QQ used." }
                    }
                )
            );

            d00.Add("006003"
                , new BaseExceptionEntity(
                    "006003"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        { "Ch", "目标微信已占用" },
                        { "En", "WeChat used." }
                    }
                )
            );

            d00.Add("006004"
                , new BaseExceptionEntity(
                    "006004"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        { "Ch", "目标微信已占用" },
                        { "En", "WeChat used." }
                    }
                )
            );

            // 006005 and 006006 report that the target account on an external platform was not
            // found, one code per platform.
            d00.Add("006005"
                , new BaseExceptionEntity(
                    "006005"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        { "Ch", "目标QQ用户不存在" },
                        { "En", "QQ user does not exist." }
                    }
                )
            );

            d00.Add("006006"
                , new BaseExceptionEntity(
                    "006006"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        { "Ch", "目标微信用户不存在" },
                        { "En", "WeChat user does not exist." }
                    }
                )
            );

            // 006007 is raised when the caller's client version is below what is accepted. Its
            // text carries no version numbers, so the limit lives elsewhere.
            d00.Add("006007"
                , new BaseExceptionEntity(
                    "006007"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "客户端版本太低"},
                        {"En", "Client version is too old."}
                    }
                )
            );

            // 006008 is the user-group case for a missing phone number. 006009 follows it for a
            // number that is present but invalid.
            d00.Add("006008"
                , new BaseExceptionEntity(
                    "006008"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "未绑定手机号"},
                        {"En", "Mobile number is null."}
                    }
                )
            );

            // The same texts as 002001, kept under the user prefix.
            d00.Add("006009"
                , new BaseExceptionEntity(
                    "006009"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "手机号无效"},
                        {"En", "Phone number is invalid."}
                    }
                )
            );

            // 006010 reports that an SMS verification code did not match.
            d00.Add("006010"
                , new BaseExceptionEntity(
                    "006010"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "短信验证码验证失败"},
                        {"En", "SMS code is invalid."}
                    }
                )
            );

            // 006011 is another "target user does not exist" case for a further external platform,
            // alongside 006005 and 006006.
            d00.Add("006011"
                , new BaseExceptionEntity(
                    "006011"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "目标猪八戒用户不存在"},
                        {"En", "Zbj user does not exist."}
                    }
                )
            );

            // The same Chinese meaning as 003001, though the Chinese wording differs slightly.
            d00.Add("006012"
                , new BaseExceptionEntity(
                    "006012"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "邮箱无效"},
                        {"En", "Email is invalid."}
                    }
                )
            );

            // 006013 and 006014 report a missing user looked up by phone number and by email
            // respectively.
            d00.Add("006013"
                , new BaseExceptionEntity(
                    "006013"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "手机用户不存在"},
                        {"En", "Phone number user does not exist."}
                    }
                )
            );

            d00.Add("006014"
                , new BaseExceptionEntity(
                    "006014"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "邮箱用户不存在"},
                        {"En", "Email user does not exist."}
                    }
                )
            );

            // 006015 deliberately does not say whether the name or the password was wrong; 007001
            // follows the same pattern for accounts.
            d00.Add("006015"
                , new BaseExceptionEntity(
                    "006015"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "用户名或密码错误"},
                        {"En", "User name or password error."}
                    }
                )
            );

            // 006016 rejects an unrecognised ThirdPartyTag value.
            d00.Add("006016"
                , new BaseExceptionEntity(
                    "006016"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        { "Ch", "第三方平台标识无效" },
                        { "En", "ThirdPartyTag is invalid." }
                    }
                )
            );

            // 006017 is the last user-group entry. A new user code would take 006018.
            d00.Add("006017"
                , new BaseExceptionEntity(
                    "006017"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        { "Ch", "手机号已存在" },
                        { "En", "Phone number exists." }
                    }
                )
            );

            // ================================================
            // PPTCat
            // 007xxx
            // ================================================
            d00.Add("007001"
                , new BaseExceptionEntity(
                    "007001"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "账号或密码错误"},
                        {"En", "Wrong account or password."}
                    }
                )
            );

            // 007002 and 007003 cover account creation: the first when the account already exists,
            // the second when the insert itself fails.
            d00.Add("007002"
                , new BaseExceptionEntity(
                    "007002"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "账号已存在"},
                        {"En", "Account exists."}
                    }
                )
            );

            d00.Add("007003"
                , new BaseExceptionEntity(
                    "007003"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "账号新增失败"},
                        {"En", "Failed to add account."}
                    }
                )
            );

            // 007004 and 007005 repeat the same exists / insert-failed pair for enterprises.
            d00.Add("007004"
                , new BaseExceptionEntity(
                    "007004"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "企业已存在"},
                        {"En", "Enterprise exists."}
                    }
                )
            );

            d00.Add("007005"
                , new BaseExceptionEntity(
                    "007005"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "企业新增失败"},
                        {"En", "Failed to add enterprise."}
                    }
                )
            );

            // 007006 and 007007 report failed inserts for an enterprise font purchase request and
            // an enterprise font authorisation.
            d00.Add("007006"
                , new BaseExceptionEntity(
                    "007006"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "企业字体请购新增失败"},
                        {"En", "Failed to add font purchase request."}
                    }
                )
            );

            d00.Add("007007"
                , new BaseExceptionEntity(
                    "007007"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "企业字体授权新增失败"},
                        {"En", "Failed to add font auth."}
                    }
                )
            );

            // 007008 is the enterprise lookup miss, while 007009 is a failed update of an
            // enterprise that was found.
            d00.Add("007008"
                , new BaseExceptionEntity(
                    "007008"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "企业不存在"},
                        {"En", "Enterprise do not exist."}
                    }
                )
            );

            d00.Add("007009"
                , new BaseExceptionEntity(
                    "007009"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "企业更新失败"},
                        {"En", "Failed to update enterprise."}
                    }
                )
            );

            // 007010 and 007011 are the add and remove pair for enterprise font activation.
            d00.Add("007010"
                , new BaseExceptionEntity(
                    "007010"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "企业字体激活新增失败"},
                        {"En", "Failed to add font activate."}
                    }
                )
            );

            d00.Add("007011"
                , new BaseExceptionEntity(
                    "007011"
                    , new System.Collections.Generic.Dictionary<string, string>()
                    {
                        {"Ch", "企业字体激活移除失败"},
                        {"En", "Failed to remove font activate."}
                    }
                )
            );


            // Dict is assigned only after every Add has run. The half-built table stays in the
            // local d00 until then.
            Dict = d00;
        }
    }
}
