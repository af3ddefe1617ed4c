using System;
using System.Net;
using System.Linq;
using albeTia;
using Xunit;

namespace Tests
{
    [Collection("cloud")]
    public class AlbeTiaTests
    {
        public AlbeTiaTests(CloudServer server)
        {
        }

        /// <summary>
        /// Opens the authorize URL as the user's browser would and returns the query of the redirect.
        /// </summary>
        private static string FollowAuthorize()
        {
            var request = (HttpWebRequest)WebRequest.Create(AuthorizationCodeManager.AuthorizationCodeUrl);
            request.AllowAutoRedirect = false;
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
                var location = new Uri(response.Headers["Location"]);
                Assert.Equal("www.studio.example", location.Host);
                return location.Query;
            }
        }

        // Not HttpUtility: under Mono it swaps the configuration for a web one, and the settings are lost.
        private static string Parameter(string query, string name) =>
            query.TrimStart('?').Split('&').Select(p => p.Split('=')).First(p => p[0] == name)[1];

        private static string State => Parameter(new Uri(AuthorizationCodeManager.AuthorizationCodeUrl).Query, "state");

        [Fact]
        public void SignInFromRedirectQuery()
        {
            // two sign-ins under way in one process: each has its own state, which signs in once
            var first = FollowAuthorize();
            var second = FollowAuthorize();
            Assert.NotEqual(Parameter(first, "state"), Parameter(second, "state"));
            var user = UserInfoManager.GetUserInfoItem(second);
            Assert.Equal(0, user.ErrCode);
            Assert.Equal("Ink Fox", user.Nickname);
            Assert.Equal("oa-1001", user.OpenId);
            Assert.Equal("oa-1001", UserInfoManager.GetUserInfoItem(first).OpenId);
            var third = FollowAuthorize();
            Assert.Null(UserInfoManager.GetUserInfoItem(third.Replace(Parameter(third, "state"), Parameter(first, "state"))));
        }

        [Fact]
        public void WrongStateAndErrorRedirectGiveNothing()
        {
            var query = FollowAuthorize();
            Assert.Null(UserInfoManager.GetUserInfoItem(query.Replace(Parameter(query, "state"), Guid.NewGuid().ToString())));
            Assert.Null(UserInfoManager.GetUserInfoItem("?state=" + State + "&msg=MSG&code=1102"));
            // the code of the first redirect is still unused
            Assert.Equal("oa-1001", UserInfoManager.GetUserInfoItem(query).OpenId);
        }

        [Fact]
        public void RefusedTokenComesBackAsError()
        {
            var user = UserInfoManager.GetUserInfoItemByCode("not-a-code");
            Assert.NotEqual(0, user.ErrCode);
            Assert.Null(user.OpenId);
            var code = Parameter(FollowAuthorize(), "code");
            Assert.Equal("Ink Fox", UserInfoManager.GetUserInfoItemByCode(code).Nickname);
            Assert.NotEqual(0, UserInfoManager.GetUserInfoItemByCode(code).ErrCode);
        }
    }
}
