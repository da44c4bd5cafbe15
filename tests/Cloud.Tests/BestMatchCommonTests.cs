/*
 * Tests the SDK client's delegating handlers and two helpers of the best match common code. The
 * main test builds a key management client from a fake server, a mutable API context, a shared
 * connectivity tracker, a switchable connection checker and an event aggregator. It then runs an
 * ordered scenario in which each step relies on the state the step before left behind: signed
 * requests for the selected tenant, the release of the old tenant after a switch, going offline on
 * a failed call, coming back online through a health check, and a rate-limit error event. Two
 * smaller tests cover error titles and an engine's language pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.Core.Exceptions;
using Garletor.ApiClientSdk.StudioKeyManagement;
using Garletor.BestMatchService.Common;
using Garletor.BestMatchService.Common.DelegatingHandlers;
using Garletor.BestMatchService.Common.Events;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Implementation.Services;
using Garletor.Desktop.Platform.Services;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>The Language Cloud handlers and error mapping of the best match service (189), over an SDK client.</summary>
    public class BestMatchCommonTests
    {
        /// <summary>
        /// A plain settable context. The scenario changes SelectedTenantId between calls to stand
        /// for the user switching tenant.
        /// </summary>
        private sealed class ApiContext : IApiContext
        {
            public string ApiUrl { get; set; }
            public string ApiKey { get; set; }
            public string AccessToken { get; set; }
            public string SessionId { get; set; }
            public string EncryptionSessionId { get; set; }
            public string SelectedTenantId { get; set; }
            public string ApplicationKey { get; set; }
            public string ApplicationInstanceId { get; set; }
        }

        /// <summary>
        /// Online is turned off in the middle of the scenario so that the connectivity handler sees
        /// the network as lost.
        /// </summary>
        private sealed class ConnectionChecker : INetworkConnectionChecker
        {
            public bool Online { get; set; } = true;

            public bool HasInternetConnection() => Online;
        }

        [Fact]
        public async Task Handlers_sign_requests_for_the_tenant_release_other_tenants_and_follow_connectivity()
        {
            using (var server = new FakeServer("key"))
            {
                // server.Url ends in a slash, as the health-check address built from it later
                // shows, so the context holds it without the slash.
                var context = new ApiContext { ApiUrl = server.Url.TrimEnd('/'), AccessToken = "tok", SelectedTenantId = "t1", ApplicationKey = "ak", ApplicationInstanceId = "ai" };
                // One tracker is shared by every client built below and by the standalone
                // health-check handler, so a status change made through one is seen by the others.
                var connectivity = new NetworkConnectivity();
                var checker = new ConnectionChecker();
                var events = new EventAggregator();
                var changes = new List<StudioConnectivityStatusChanged>();
                var errors = new List<CloudErrorEvent>();
                events.GetEvent<StudioConnectivityStatusChanged>().Subscribe(changes.Add);
                events.GetEvent<CloudErrorEvent>().Subscribe(errors.Add);
                var calManager = new LanguageCloudCalReleaseManager(NullLogger<LanguageCloudCalReleaseManager>.Instance);
                // Each call builds a fresh client for the given account. A null account still
                // targets the context's selected tenant, as the first request's tenant=LC-t1
                // shows.
                Func<string, KeyManagementService> client = account => new ApiClientFactory<KeyManagementService>(server.Url)
                    .AddHandler(new ConnectivityHandler(NullLogger<ConnectivityHandler>.Instance, connectivity, events, checker, new ExceptionDecoder()))
                    .AddHandler(new LanguageCloudMultiTenantAuthorizationHandler(new MultiTenantInfo(context, account)))
                    .AddHandler(new ConcurrentAccessHandler(context, calManager))
                    .Build();

                Assert.Equal("key", await client(null).GetKey(CancellationToken.None));
                // The tenant query is the selected tenant id t1 with the prefix LC-.
                Assert.Equal("GET /studio-key/v1/studiokeys?tenant=LC-t1", server.Last.ToString());
                Assert.Equal("bearer tok", server.Last.Headers["Authorization"]);
                Assert.Equal("applicationKey=ak applicationInstance=ai", server.Last.Headers["Tracking"]);
                // TR_ID changes with each request, so only its GUID form is checked.
                Assert.True(Guid.TryParse(server.Last.Headers["TR_ID"], out _));
                Assert.Equal(ConnectivityStatus.Online, connectivity.Status);

                context.SelectedTenantId = "t2";
                // The client is asked for tenant t2 after the context moved to t2. That call leads
                // to a DELETE that releases the session of the earlier tenant, t1.
                await client("t2").GetKey(CancellationToken.None);
                // The release is looked for only after this pause, which gives it time to reach
                // the server once the key call has returned.
                await Task.Delay(200);
                Assert.Contains("DELETE /sessions/release?tenant=LC-t1", server.Requests.Select(r => r.ToString()));

                // From here every answer is 503 and the checker reports no connection, so the
                // failure is read as a lost network.
                server.Reply = r => new FakeServer.Answer { Status = 503 };
                checker.Online = false;
                await Assert.ThrowsAsync<ApiErrorException>(() => client(null).GetKey(CancellationToken.None));
                Assert.Equal(ConnectivityStatus.NetworkOffline, connectivity.Status);
                // The change event records the status it left, Online.
                Assert.Equal(ConnectivityStatus.Online, changes.Last().OldConnectivityStatus);
                // While offline, the next call throws StudioOfflineException and never reaches the
                // server, so the request count stays the same.
                var calls = server.Requests.Count;
                await Assert.ThrowsAsync<StudioOfflineException>(() => client(null).GetKey(CancellationToken.None));
                Assert.Equal(calls, server.Requests.Count);

                server.Reply = r => new FakeServer.Answer();
                // A standalone connectivity handler over a real HttpClientHandler, sharing the
                // tracker. A successful health-check request through it sets the status back to
                // Online, even though the checker still reports no connection.
                var handler = new ConnectivityHandler(NullLogger<ConnectivityHandler>.Instance, connectivity, events, checker, new ExceptionDecoder()) { InnerHandler = new HttpClientHandler() };
                using (var health = new HttpClient(handler))
                {
                    await health.GetAsync(server.Url + "studio-bff/v1/health-check");
                }
                Assert.Equal(ConnectivityStatus.Online, connectivity.Status);
                Assert.Equal(ConnectivityStatus.NetworkOffline, changes.Last().OldConnectivityStatus);

                // A 429 answer throws, raises exactly one CloudErrorEvent and leaves the status
                // Online. errors.Single also proves that the earlier 503 raised no such event.
                server.Reply = r => new FakeServer.Answer { Status = 429 };
                await Assert.ThrowsAsync<ApiErrorException>(() => client(null).GetKey(CancellationToken.None));
                Assert.Equal("ErrorCodeTooManyRequests", errors.Single().Error.Code);
                // The tenant comes from the context, which still holds t2.
                Assert.Equal("t2", errors.Single().TenantId);
                Assert.Equal(ConnectivityStatus.Online, connectivity.Status);
            }
        }

        /// <summary>
        /// Each code gets its own title, while the message passes through unchanged. In the
        /// forbidden and unauthorized titles, the quoted type and name run together with no space
        /// between them.
        /// </summary>
        [Theory]
        [InlineData("ErrorCodeNotFound", "Project 'Main' was not found.")]
        [InlineData("ErrorCodeForbidden", "Access to 'project''Main' is forbidden")]
        [InlineData("ErrorCodeUnauthorized", "Access to 'project''Main' is unauthorized")]
        [InlineData("ErrorCodeValidation", "project 'Main' validation failed")]
        public void The_message_formatter_gives_a_title_for_each_error_code(string code, string title)
        {
            var message = LanguageCloudExceptionMessageFormatter.GetMessage(new CloudError { Code = code, Message = "m" }, "project", "Main");
            Assert.Equal(title, message.Title);
            Assert.Equal("m", message.Message);
        }

        [Fact]
        public void A_v3_engine_without_matching_target_languages_translates_into_its_own_target()
        {
            // A V3 engine response that gives no matching target languages. The pair falls back to
            // the engine's own source and target, en-US to de-DE.
            var engine = new Garletor.BestMatchService.Common.Domain.TranslationEngine(new Garletor.ApiClientSdk.TranslationEngine.Models.TranslationEngineResponseV3
            {
                Id = "e1",
                Type = "Neural",
                Name = "Engine",
                EngineSourceLanguage = "en-US",
                EngineTargetLanguage = "de-DE",
                Features = new Garletor.ApiClientSdk.TranslationEngine.Models.Translationenginefeatures(),
            });

            Assert.Equal("en-US", engine.LanguagePair.Source.CultureName);
            Assert.Equal("de-DE", engine.LanguagePair.Target.CultureName);
        }
    }
}
