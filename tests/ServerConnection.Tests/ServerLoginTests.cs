/*
 * Checks the form posts the login service sends to a FakeServer's token endpoint and how it reads
 * the replies. A password grant carries user, password, scope and client id, and its JSON token
 * reply comes back as access token, lifetime and refresh token. A refresh grant carries the stored
 * refresh token. A 401 reply surfaces as NoPermissionException with that status code.
 */
using System;
using System.Net;
using GARLETOR.ApiClientSDK.GS.Exceptions;
using System.Threading.Tasks;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Xunit;

namespace ServerConnection.Tests
{
    /// <summary>
    /// Signing in to a server's authentication service (the login service the module registers).
    /// </summary>
    public class ServerLoginTests
    {
        /// <summary>
        /// Each test instance gets its own container and login service.
        /// </summary>
        private readonly IServerLoginService _loginService = TestContainer.Create().GetInstance<IServerLoginService>();

        [Fact]
        public async Task Sign_in_posts_the_password_grant_and_gives_back_the_servers_tokens()
        {
            using (var server = new FakeServer(r => (200, FakeServer.Token("a1", 3600, "r1"))))
            {
                var response = await _loginService.LoginAsync(server.Url, new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser), "TMServerRestApi");

                Assert.Equal("a1", response.AccessToken);
                Assert.Equal(3600, response.ExpiresIn);
                Assert.Equal("r1", response.RefreshToken);
                var request = server.Requests[0];
                // The token endpoint sits at /authentication/api/token under the server's base
                // address.
                Assert.Equal("POST /authentication/api/token", request.ToString());
                Assert.Equal("password", request.Form["grant_type"]);
                Assert.Equal("ann", request.Form["username"]);
                Assert.Equal("pw", request.Form["password"]);
                Assert.Equal("TMServerRestApi", request.Form["scope"]);
                // The client id is set by the service; it does not come from the credentials.
                Assert.Equal("Studio", request.Form["client_id"]);
            }
        }

        [Fact]
        public async Task Refresh_sends_the_refresh_token_and_a_refused_sign_in_fails()
        {
            // Only refresh grants succeed; password grants get 401.
            using (var server = new FakeServer(r => r.Form["grant_type"] == "refresh_token" ? (200, FakeServer.Token("a2", 60, "r2")) : (401, "")))
            {
                // The refresh succeeds with this refresh token, while the wrong password makes the
                // password grant fail.
                var credentials = new UserCredentials("ann", "wrong", UserManagerTokenType.CustomUser) { RefreshToken = "r1" };

                var refreshed = await _loginService.LoginRefreshAsync(server.Url, credentials);

                Assert.Equal("a2", refreshed.AccessToken);
                Assert.Equal("r1", server.Requests[0].Form["refresh_token"]);
                var refused = await Assert.ThrowsAsync<NoPermissionException>(() => _loginService.LoginAsync(server.Url, credentials, "TMServerRestApi"));
                // The exception carries the reply's status, here 401.
                Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);
            }
        }
    }
}
