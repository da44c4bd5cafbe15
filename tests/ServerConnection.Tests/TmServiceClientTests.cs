/*
 * Checks that the REST client built by TmServiceRestClientCreator renews an expired token before
 * its first call and then uses the new one. The fake server answers every POST with a token
 * response and every other request with a one-item container list. So the requests arrive in
 * order: the token POST, then the container GET. The renewed token must also end up in the
 * identity cache under the server's address, not only in the call's header.
 */
using System;
using System.Threading.Tasks;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Rest;
using Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.InternalClients;
using GARLETOR.ApiClientSDK.GS;
using Xunit;

namespace ServerConnection.Tests
{
    /// <summary>
    /// The translation memory service's client as the server connection builds it: its calls carry the
    /// access token (renewed first when it ran out, and kept in the identity cache) and name the program.
    /// </summary>
    public class TmServiceClientTests
    {
        [Fact]
        public async Task Calls_carry_a_renewed_token_and_the_programs_user_agent()
        {
            var container = TestContainer.Create();
            var cache = container.GetInstance<IIdentityInfoCache>();
            var creator = new TmServiceRestClientCreator(container.GetInstance<IAuthenticationHandlerFactory>(), cache);
            var containerId = Guid.NewGuid();
            using (var server = new FakeServer(r => r.Method == "POST"
                ? (200, FakeServer.Token("a1", 3600, "r1"))
                : (200, "{\"Items\":[{\"ContainerId\":\"" + containerId + "\",\"DisplayName\":\"Main\"}],\"Count\":1}")))
            {
                var settings = creator.GetClientSettings();
                // The credentials expired a minute ago, which makes the client POST for a new
                // token (a1, refresh r1) before it lists containers.
                var client = creator.CreateRestClient(server.Url, container.GetInstance<IClientCreator>(), settings,
                    new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", RefreshToken = "r0", ExpirationDate = DateTime.UtcNow.AddMinutes(-1) });

                var containers = await client.GetContainersAsync();

                Assert.Equal(ServiceLocation.OnPremise, settings.Location);
                Assert.Equal(containerId, Assert.Single(containers).ContainerId);
                // Index 1, because request 0 is the token renewal.
                var call = server.Requests[1];
                Assert.StartsWith("GET /api/tm-service/v1/containers", call.ToString());
                Assert.Equal("Bearer a1", call.Headers["Authorization"]);
                // Only the prefix is checked: the program's name and a slash, with whatever
                // version follows.
                Assert.StartsWith("MideLix/", call.Headers["User-Agent"]);
                // The cache entry for this address holds the renewed token, not the a0 the
                // credentials started with.
                Assert.Equal("a1", cache.GetUserCredentials(server.Url).AuthToken);
            }
        }
    }
}
