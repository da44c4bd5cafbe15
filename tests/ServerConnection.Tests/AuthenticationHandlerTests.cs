/*
 * Exercises handlers from the container's authentication handler factory against a FakeServer: one
 * with a valid token, one whose token ran out, one whose sign-in is refused, and one with no
 * credentials. The request counts and grant types the server records show which calls each handler
 * made. With no window available, a handler whose refresh and password sign-in both fail returns
 * false and keeps no bearer token.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Rest;
using Xunit;

namespace ServerConnection.Tests
{
    /// <summary>
    /// The authentication handlers that the server API's clients get their bearer token from: a valid
    /// token is used as it is, a run-out one renewed, and without a window to ask the user in, a
    /// sign-in that fails gives no token.
    /// </summary>
    public class AuthenticationHandlerTests
    {
        /// <summary>
        /// xUnit builds a new class instance per test, so each test gets its own container and
        /// factory.
        /// </summary>
        private readonly IAuthenticationHandlerFactory _factory = TestContainer.Create().GetInstance<IAuthenticationHandlerFactory>();

        [Fact]
        public async Task A_run_out_token_is_renewed_and_the_new_credentials_are_told()
        {
            using (var server = new FakeServer(r => (200, FakeServer.Token("a1", 3600, "r1"))))
            {
                var valid = _factory.CreateHandler(new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) }, server.Url);
                Assert.True(await valid.LoginUserAsync());
                // No request reached the server, so the unexpired token was used as it was.
                Assert.Empty(server.Requests);

                var updates = new List<CredentialsUpdatedEventArgs>();
                // An ExpirationDate one minute in the past makes IsTokenExpired true before any
                // call.
                var expired = _factory.CreateHandler(new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", RefreshToken = "r0", ExpirationDate = DateTime.UtcNow.AddMinutes(-1) }, server.Url);
                expired.CredentialsUpdated += (sender, e) => updates.Add(e);

                Assert.True(expired.IsTokenExpired);
                Assert.True(await expired.LoginUserAsync());
                Assert.Equal("a1", expired.BearerToken);
                Assert.False(expired.IsTokenExpired);
                // Exactly one CredentialsUpdated event is raised, carrying the server address and
                // the refresh token r1 from the server's reply.
                Assert.Equal(server.Url, Assert.Single(updates).Uri);
                Assert.Equal("r1", updates[0].Credentials.RefreshToken);
            }
        }

        [Fact]
        public async Task Without_a_window_a_refused_sign_in_gives_no_token()
        {
            // The refresh grant gets 400 and every other grant 401, so both ways to a token fail.
            using (var server = new FakeServer(r => r.Form["grant_type"] == "refresh_token" ? (400, "") : (401, "")))
            {
                var handler = _factory.CreateHandler(new UserCredentials("ann", "wrong", UserManagerTokenType.CustomUser) { RefreshToken = "r0", ExpirationDate = DateTime.UtcNow.AddMinutes(-1) }, server.Url);

                Assert.False(await handler.LoginUserAsync());
                Assert.Null(handler.BearerToken);
                // The handler tried the refresh token first, then the password grant, and made no
                // other request.
                Assert.Equal(new[] { "refresh_token", "password" }, server.Requests.ConvertAll(r => r.Form["grant_type"]));
            }
        }

        [Fact]
        public async Task Without_stored_credentials_or_a_window_no_token_is_given()
        {
            // With null credentials there is nothing to refresh or sign in with.
            var handler = _factory.CreateHandler(null, "http://127.0.0.1:1/");

            Assert.False(await handler.LoginUserAsync());
            Assert.Null(handler.BearerToken);
        }
    }
}
