/*
 * Exercises the studio subscription and encryption clients against a FakeServer. Each call is
 * checked by the method and path recorded in server.Last, and by the reply it parses. The clients
 * are built either by ApiClientFactory from the server URL or directly with SetServerUrl.
 * Assigning server.Reply between calls changes the body that later requests receive.
 */
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.StudioSubscription;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>The studio subscription client (241).</summary>
    public class StudioSubscriptionTests
    {
        [Fact]
        public async Task Subscription_service_reads_registers_and_unregisters_an_instance()
        {
            using (var server = new FakeServer("{\"name\":\"pro\",\"size\":3,\"ttl\":60}"))
            {
                var client = new ApiClientFactory<StudioSubscriptionService>(server.Url).Build();

                var subscription = await client.GetSubscriptionAsync("id 1", CancellationToken.None);
                // The space in the instance id reaches the path encoded as a plus sign.
                Assert.Equal("GET /studio-subscription/v1/studiosubscriptions/id+1", server.Last.ToString());
                Assert.Equal("pro", subscription.Name);
                Assert.Equal(3, subscription.Size);

                // From here on, every request gets the plain body "registered", and RegisterAsync
                // returns that body as its result.
                server.Reply = r => new FakeServer.Answer { Body = "registered" };
                Assert.Equal("registered", await client.RegisterAsync("i1", "e1", "desk", true, CancellationToken.None));
                // The isRemote flag travels in the query string.
                Assert.Equal("POST /studio-subscription/v1/studiosubscriptions/i1/e1?isRemote=true", server.Last.ToString());
                // The third argument is posted as a JSON string, which is why the body keeps its
                // quotes.
                Assert.Equal("\"desk\"", server.Last.Body);

                await client.UnregisterAsync("i1", "e1", CancellationToken.None);
                Assert.Equal("DELETE /studio-subscription/v1/studiosubscriptions/i1/e1", server.Last.ToString());
            }
        }

        [Fact]
        public async Task A_server_url_keeps_the_instance_path_of_each_call()
        {
            using (var server = new FakeServer("{\"name\":\"pro\",\"size\":1,\"ttl\":1}"))
            {
                // Built without the factory; SetServerUrl gets the address without a trailing
                // slash, yet the request path still starts with a single slash.
                var client = new StudioSubscriptionService();
                client.SetServerUrl(server.Url.TrimEnd('/'));

                var subscription = await client.GetSubscriptionAsync("i1", CancellationToken.None);

                Assert.Equal("GET /studio-subscription/v1/studiosubscriptions/i1", server.Last.ToString());
                Assert.Equal("pro", subscription.Name);
            }
        }

        [Fact]
        public async Task Encryption_handshake_returns_the_server_key_and_session()
        {
            // The handshake reply carries the session id in the Encrypted-Session-Id response
            // header; GeneratePublicKeyAsync returns it as SessionId, next to the key read from
            // the body.
            using (var server = new FakeServer("{\"modulus\":\"AQAB\",\"exponent\":\"AQAB\"}", 200, "Encrypted-Session-Id", "s-7"))
            {
                var client = new ApiClientFactory<Garletor.ApiClientSdk.StudioSubscription.EncryptionService>(server.Url).Build();

                var info = await client.GeneratePublicKeyAsync(CancellationToken.None);
                Assert.Equal("POST /studio-subscription/v1/encryption-handshake", server.Last.ToString());
                Assert.Equal("s-7", info.SessionId);
                Assert.Equal("AQAB", info.PublicKey.Modulus);

                // The second step is a PUT to the same route, and its plain body comes back as the
                // session key.
                server.Reply = r => new FakeServer.Answer { Body = "session-key" };
                Assert.Equal("session-key", await client.RetrieveEncryptedSessionKeyAsync("k", CancellationToken.None));
                Assert.Equal("PUT /studio-subscription/v1/encryption-handshake", server.Last.ToString());
            }
        }
    }
}
