/*
 * Tests the connection service against FakeServer instances, seeding the identity cache from the
 * same container before each call. Stored credentials are handed out unchanged while unexpired.
 * Expired ones are renewed by a refresh grant, or by a password grant if the refresh is refused,
 * and the new tokens are written back to the cache. A single sign-on user whose refresh is refused
 * gets null after one request. The last test shows the logon status following the user name and
 * the communication status or connection error last recorded for the server.
 */
using System;
using System.Threading.Tasks;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using GARLETOR.ApiClientSDK.GS.Exceptions;
using Xunit;

namespace ServerConnection.Tests
{
    /// <summary>
    /// The server connection service the API registers: it hands out the kept credentials with a
    /// valid access token, renewing it without asking the user, and tells whether the user is signed
    /// in to a server.
    /// </summary>
    public class ServerConnectionServiceTests
    {
        private readonly IServerConnectionService _service;
        private readonly IIdentityInfoCache _cache;

        /// <summary>
        /// Service and cache come from one container, so credentials set on the cache are the ones
        /// the service reads.
        /// </summary>
        public ServerConnectionServiceTests()
        {
            var container = TestContainer.Create();
            _service = container.GetInstance<IServerConnectionService>();
            _cache = container.GetInstance<IIdentityInfoCache>();
        }

        [Fact]
        public void A_kept_token_is_handed_out_without_asking_the_server()
        {
            // The server answers 500 to everything, so a valid result can only come from the
            // cache.
            using (var server = new FakeServer(r => (500, "")))
            {
                var credentials = new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) };
                _cache.SetCredentials(server.Url, credentials, false);

                // The stored object itself is returned.
                Assert.Same(credentials, _service.GetUserCredentials(new Uri(server.Url), false));
                Assert.Empty(server.Requests);
                // An address with no cache entry gives null.
                Assert.Null(_service.GetUserCredentials(new Uri("http://127.0.0.1:9/unknown/"), false));
            }
        }

        [Fact]
        public void A_run_out_token_is_renewed_with_the_refresh_token_else_by_signing_in_again()
        {
            using (var refreshing = new FakeServer(r => (200, FakeServer.Token("a1", 3600, "r1"))))
            using (var refusingRefresh = new FakeServer(r => r.Form["grant_type"] == "password" ? (200, FakeServer.Token("a2", 3600, "r2")) : (400, "")))
            {
                _cache.SetCredentials(refreshing.Url, Expired(UserManagerTokenType.CustomUser), false);
                _cache.SetCredentials(refusingRefresh.Url, Expired(UserManagerTokenType.CustomUser), false);

                var renewed = _service.GetUserCredentials(new Uri(refreshing.Url), false);
                Assert.Equal("a1", renewed.AuthToken);
                Assert.False(renewed.IsExpired);
                Assert.Equal("refresh_token", refreshing.Requests[0].Form["grant_type"]);
                // The renewed token is written back to the cache as well as returned.
                Assert.Equal("a1", _cache.GetUserCredentials(refreshing.Url).AuthToken);

                Assert.Equal("a2", _service.GetUserCredentials(new Uri(refusingRefresh.Url), false).AuthToken);
                // Request 0 was the refused refresh; request 1 is the password grant carrying the
                // stored user name.
                Assert.Equal("ann", refusingRefresh.Requests[1].Form["username"]);
            }
        }

        [Fact]
        public void A_single_sign_on_user_whose_refresh_is_refused_gets_nothing()
        {
            using (var server = new FakeServer(r => (400, "")))
            {
                // For a Saml2User, the refused refresh is not followed by a password grant: the
                // server sees one request.
                _cache.SetCredentials(server.Url, Expired(UserManagerTokenType.Saml2User), false);

                Assert.Null(_service.GetUserCredentials(new Uri(server.Url), false));
                Assert.Single(server.Requests);
            }
        }

        [Fact]
        public async Task Logon_status_follows_the_user_and_what_the_last_call_to_the_server_met()
        {
            using (var server = new FakeServer(r => (401, "")))
            {
                var uri = new Uri(server.Url);
                // No credentials are cached for the server yet, so the user cannot be logged on.
                Assert.Equal(LogonStatus.LogonFailed, _service.EnsureUserLoggedIn(uri, "ann", UserManagerTokenType.CustomUser, false, null));

                _cache.SetCredentials(server.Url, new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser), false);
                // Records a successful communication, which, together with a matching user, gives
                // LoggedOn.
                _cache.SetIdentityInfoCommunicationStatus(server.Url);
                // ANN matches the stored ann, so the user name comparison ignores case; a
                // different user name fails.
                Assert.Equal(LogonStatus.LoggedOn, _service.EnsureUserLoggedIn(uri, "ANN", UserManagerTokenType.CustomUser, false, null));
                Assert.Equal(LogonStatus.LogonFailed, _service.EnsureUserLoggedIn(uri, "bob", UserManagerTokenType.CustomUser, false, null));
                Assert.True(_service.IsServerAvailable(uri.AbsoluteUri, "ann", "Ann"));

                // A recorded connection error turns the status into ConnectionFailed, even for the
                // right user.
                _cache.SetIdentityInfoConnectionError(server.Url, new System.Net.Http.HttpRequestException("no route"));
                Assert.Equal(LogonStatus.ConnectionFailed, _service.EnsureUserLoggedIn(uri, "ann", UserManagerTokenType.CustomUser, false, null));

                // A real sign-in against the 401 server produces the NoPermissionException that is
                // then recorded. This marks the credentials Invalid and the status LogonFailed.
                var refused = await Assert.ThrowsAsync<NoPermissionException>(() =>
                    TestContainer.Create().GetInstance<IServerLoginService>().LoginAsync(server.Url, _cache.GetUserCredentials(server.Url), "TMServerRestApi"));
                _cache.SetIdentityInfoConnectionError(server.Url, refused);
                Assert.Equal(CredentialState.Invalid, _cache.GetConnectionInfo(server.Url).AuthenticationStatus);
                Assert.Equal(LogonStatus.LogonFailed, _service.EnsureUserLoggedIn(uri, "ann", UserManagerTokenType.CustomUser, false, null));
            }
        }

        private static UserCredentials Expired(UserManagerTokenType userType)
        {
            // Expired a minute ago, with refresh token r0 so that renewal can be tried first.
            return new UserCredentials("ann", "pw", userType) { AuthToken = "a0", RefreshToken = "r0", ExpirationDate = DateTime.UtcNow.AddMinutes(-1) };
        }
    }
}
