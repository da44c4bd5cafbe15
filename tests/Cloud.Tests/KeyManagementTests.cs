/*
 * Exercises the studio key management clients against an in-process FakeServer, checking each
 * call's returned value and the method, path and body the server recorded. The first two tests
 * build their clients through ApiClientFactory. The third configures an EncryptionService directly
 * with SetServerUrl, and the session key then goes out as the bare string instead of a JSON-quoted
 * one. Server.Reply is swapped partway through a test when a call needs a differently shaped
 * answer, so only the assertions after the swap read the new body.
 */
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.StudioKeyManagement;
using Garletor.ApiClientSdk.StudioKeyManagement.Model;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>The studio key management client (240).</summary>
    public class KeyManagementTests
    {
        [Fact]
        public async Task Key_service_registers_reads_and_deletes_the_studio_key()
        {
            // Built with "key-1", the server answers every request with that body until Reply is
            // replaced, and disposing it at the end of the using block stops it.
            using (var server = new FakeServer("key-1"))
            {
                var client = new ApiClientFactory<KeyManagementService>(server.Url).Build();

                Assert.Equal("key-1", await client.Register(CancellationToken.None));
                // server.Last is the most recent request and prints as "METHOD path", so each such
                // assertion has to come straight after the call it checks.
                Assert.Equal("POST /studio-key-management/v1/studiokeys", server.Last.ToString());

                Assert.Equal("key-1", await client.GetKey(CancellationToken.None));
                Assert.Equal("GET /studio-key/v1/studiokeys", server.Last.ToString());

                // Delete reads a JSON object with a success flag, so the plain "key-1" body would
                // not do here.
                server.Reply = r => new FakeServer.Answer { Body = "{\"success\":true}" };
                var deleted = await client.Delete("a b/c", CancellationToken.None);
                Assert.True(deleted.Success);
                // The id "a b/c" reaches the path encoded: the space becomes '+' and the slash
                // '%2f', so the whole id stays one path segment.
                Assert.Equal("DELETE /studio-key/v1/studiokeys/a+b%2fc", server.Last.ToString());
            }
        }

        [Fact]
        public async Task Encryption_service_runs_the_session_steps_through_the_shared_client()
        {
            using (var server = new FakeServer("sealed"))
            {
                var client = new ApiClientFactory<EncryptionService>(server.Url).Build();

                Assert.Equal("sealed", await client.RetrieveEncryptedSessionKey("k", CancellationToken.None));
                Assert.Equal("PUT /studio-key-management/v1/encryption", server.Last.ToString());
                // From the factory-built client the key is serialized as JSON, hence the
                // surrounding quotes; compare with the bare body in the last test.
                Assert.Equal("\"k\"", server.Last.Body);

                Assert.Equal("sealed", await client.Encrypt(CancellationToken.None, new EncryptedFileContentRequest { Content = "plain" }));
                Assert.Equal("POST /studio-key-management/v1/encryption/encrypt", server.Last.ToString());
                Assert.Equal("{\"content\":\"plain\"}", server.Last.Body);

                server.Reply = r => new FakeServer.Answer { Body = "{\"id\":\"s-2\",\"creationTime\":\"2024-01-02T03:04:05+00:00\"}" };
                var session = await client.GetSessionInformation(CancellationToken.None);
                Assert.Equal("GET /studio-key-management/v1/encryption", server.Last.ToString());
                Assert.Equal("s-2", session.Id);
                Assert.Equal(2024, session.CreationTime.Year);
            }
        }

        [Fact]
        public async Task A_server_url_sends_the_calls_straight_to_it_as_plain_text()
        {
            using (var server = new FakeServer("done"))
            {
                var client = new EncryptionService();
                // The fake server's Url ends in a slash, which is trimmed before it is handed to
                // SetServerUrl.
                client.SetServerUrl(server.Url.TrimEnd('/'));

                await client.RetrieveEncryptedSessionKey("k", CancellationToken.None);
                Assert.Equal("PUT /studio-key-management/v1/encryption", server.Last.ToString());
                // Set up this way, the client sends the key as plain text with no JSON quotes.
                Assert.Equal("k", server.Last.Body);

                await client.Encrypt(CancellationToken.None, new EncryptedFileContentRequest { Content = "plain" });
                Assert.Equal("POST /studio-key-management/v1/encryption/encrypt", server.Last.ToString());
            }
        }
    }
}
