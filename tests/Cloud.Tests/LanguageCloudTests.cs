/*
 * Tests the common cloud helper and the service clients against FakeServer, all through
 * ApiContext.Current, which Serve points at a fresh server with api key "key-1" and no session.
 * The tests check the login call and its empty-token result on refusal, api key validation, and
 * the subscription cache with its headers. They also check how error statuses and bodies map to
 * exception types and to clearing the session, how 502 replies are retried, and, through
 * ClientCalls, the method and path each client sends. Every test rewrites the same process-wide
 * context, so the class shares the non-parallel "LanguageCloud" collection with the translation
 * provider tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Authentication;
using Garletor.LanguageCloud.Client.Account;
using Garletor.LanguageCloud.Client.File;
using Garletor.LanguageCloud.Client.Identity;
using Garletor.LanguageCloud.Client.Mtproxy;
using Garletor.LanguageCloud.Client.Notification;
using Garletor.LanguageCloud.Client.Payment;
using Garletor.LanguageCloud.Client.Resource;
using Garletor.LanguageCloud.Client.Session;
using Garletor.LanguageCloud.Client.Terminology;
using Garletor.LanguageCloud.Client.Tracking;
using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Common.Exceptions;
using Contracts = Garletor.LanguageCloud.Contracts;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// The cloud common client base and helper (290) and the cloud service clients (289), all on the
    /// one process-wide ApiContext, which each test points at its own server.
    /// </summary>
    [Collection("LanguageCloud")]
    public class LanguageCloudTests
    {
        /// <summary>
        /// The session id is reset so that a session left by an earlier test cannot change how the
        /// next request is authorized.
        /// </summary>
        private static FakeServer Serve(string body = "{}", int status = 200)
        {
            var server = new FakeServer(body, status);
            ApiContext.Current.ApiUrl = server.Url;
            ApiContext.Current.ApiKey = "key-1";
            ApiContext.Current.SessionID = null;
            return server;
        }

        [Fact]
        public void Login_returns_the_session_token_or_empty_when_refused()
        {
            using (var server = Serve("{\"token\":\"sid-1\"}"))
            {
                ApiContext.Current.Email = "me@example.com";
                ApiContext.Current.Password = "pw";

                // RefreshSessionId posts the username and password as JSON and returns the reply's
                // token field.
                Assert.Equal("sid-1", new HelperApiClient().RefreshSessionId());
                Assert.Equal("POST /gw-identity-web/login", server.Last.ToString());
                Assert.Equal("{\"username\":\"me@example.com\",\"password\":\"pw\"}", server.Last.Body);
                // The login sends an empty profileType header and no Authorization header, even
                // though an api key is set.
                Assert.Equal("", server.Last.Headers["profileType"]);
                Assert.Null(server.Last.Headers["Authorization"]);

                server.Reply = r => new FakeServer.Answer { Status = 401 };
                // A 401 on login gives an empty string instead of an exception.
                Assert.Equal(string.Empty, new HelperApiClient().RefreshSessionId());
            }
        }

        [Fact]
        public void Api_key_check_treats_unknown_keys_as_invalid()
        {
            using (var server = Serve("{\"apiKey\":{}}"))
            {
                // The key "a/b" reaches the path as a%2Fb, so the slash does not split the path.
                Assert.True(new HelperApiClient().IsValidApiKey("a/b"));
                Assert.Equal("GET /gw-account-web/keys/a%2Fb/valid", server.Last.ToString());

                server.Reply = r => new FakeServer.Answer { Status = 404 };
                // A 404 means an unknown key and gives false, while another error such as a 500
                // throws.
                Assert.False(new HelperApiClient().IsValidApiKey("k"));

                server.Reply = r => new FakeServer.Answer { Status = 500, Body = "{\"errorCode\":\"x\",\"message\":\"down\"}" };
                Assert.Throws<LanguageCloudException>(() => new HelperApiClient().IsValidApiKey("k"));
            }
        }

        [Fact]
        public void Subscription_cache_loads_with_the_api_key_and_tracking_headers()
        {
            using (var server = Serve("{\"subscription\":{\"expired\":true}}"))
            {
                var cache = ApiContext.Current.SubscriptionCache;
                // After Clear, IsSubscriptionExpired is null until Refresh loads the subscription.
                cache.Clear();
                Assert.Null(cache.IsSubscriptionExpired);

                cache.Refresh();

                Assert.True(cache.IsSubscriptionExpired);
                Assert.Equal("GET /gw-account-web/subscriptions/", server.Last.ToString());
                Assert.Equal("LC apiKey=key-1", server.Last.Headers["Authorization"]);
                // Besides the api key authorization, the request carries a Tracking header with
                // the application key and instance.
                Assert.Equal("applicationKey=test-application applicationInstance=test-instance", server.Last.Headers["Tracking"]);
            }
        }

        [Fact]
        public void Error_replies_map_to_cloud_exceptions_and_bad_gateways_are_retried()
        {
            using (var server = Serve())
            {
                var helper = new HelperApiClient();

                // A 401 throws AuthenticationException and also empties the stored session id.
                server.Reply = r => new FakeServer.Answer { Status = 401, Body = "{\"message\":\"expired\"}" };
                ApiContext.Current.SessionID = "old";
                Assert.Throws<AuthenticationException>(() => helper.GetSubscriptionObj("s"));
                Assert.Equal(string.Empty, ApiContext.Current.SessionID);

                server.Reply = r => new FakeServer.Answer { Status = 403, Body = "{\"details\":[{\"code\":\"inactive.subscription\"}]}" };
                Assert.Throws<LanguageCloudSubscriptionInactiveException>(() => helper.GetSubscriptionObj("s"));

                // A 403 whose detail is insufficient.authorization does not throw, unlike the
                // inactive.subscription 403 above.
                server.Reply = r => new FakeServer.Answer { Status = 403, Body = "{\"details\":[{\"code\":\"insufficient.authorization\",\"name\":\"benefit\",\"value\":\"termbase\"}]}" };
                helper.GetSubscriptionObj("s");

                server.Reply = r => new FakeServer.Answer { Status = 402, Body = "{\"details\":[{\"code\":\"limit.exceeded\"}]}" };
                Assert.Throws<LanguageCloudLimitExceededException>(() => helper.GetSubscriptionObj("s"));

                // A 500 with a body that is not JSON still ends as the general
                // LanguageCloudException.
                server.Reply = r => new FakeServer.Answer { Status = 500, Body = "<html>" };
                Assert.Throws<LanguageCloudException>(() => helper.GetSubscriptionObj("s"));

                // The request list is cleared so the reply can count from zero. A request is
                // recorded before Reply runs, so the first two calls see counts 1 and 2 and get
                // 502, and the third sees 3 and gets 200. Three requests in all means two retries.
                server.Requests.Clear();
                server.Reply = r => new FakeServer.Answer { Status = server.Requests.Count < 3 ? 502 : 200, Body = "{\"id\":\"s\"}" };
                Assert.Equal("s", (string)helper.GetSubscriptionObj("s").id);
                Assert.Equal(3, server.Requests.Count);
            }
        }

        [Fact]
        public void Error_replies_with_an_empty_body_still_map_to_cloud_exceptions()
        {
            using (var server = Serve())
            {
                // Empty bodies still map: a 401 to AuthenticationException with the session
                // cleared, and a 500 to LanguageCloudException.
                server.Reply = r => new FakeServer.Answer { Status = 401, Body = "" };
                ApiContext.Current.SessionID = "old";
                Assert.Throws<AuthenticationException>(() => new HelperApiClient().GetSubscriptionObj("s"));
                Assert.Equal(string.Empty, ApiContext.Current.SessionID);

                server.Reply = r => new FakeServer.Answer { Status = 500, Body = "" };
                Assert.Throws<LanguageCloudException>(() => new HelperApiClient().GetSubscriptionObj("s"));
            }
        }

        /// <summary>
        /// Gives xUnit one row per client: the expected "METHOD path" and a delegate that makes the
        /// call. The delegates run only inside the theory, after Serve has pointed the context at
        /// that row's server.
        /// </summary>
        public static IEnumerable<object[]> ClientCalls()
        {
            object[] Row(string expected, Func<object> call) => new object[] { expected, call };
            yield return Row("GET /gw-account-web/language?active=true", () => new RemoteAccountCollectionServiceClient().GetLanguages("true"));
            yield return Row("GET /gw-account-web/profile/p1", () => new RemoteAccountProfileServiceClient().GetProfile("p1"));
            yield return Row("GET /gw-account-web/accounts/a1", () => new RemoteAccountServiceClient().GetAccount("a1"));
            yield return Row("DELETE /gw-account-web/keys/k1", () => new RemoteApiKeyServiceClient().RevokeKey("k1"));
            yield return Row("GET /gw-account-web/serviceDoc/s1", () => new RemoteDocumentationServiceClient().GetServiceDocumentation("s1"));
            yield return Row("GET /gw-account-web/package-templates/t1", () => new RemotePackageTemplateServiceClient().GetPackageTemplate("t1"));
            yield return Row("GET /gw-account-web/subscriptions/s1", () => new RemoteSubscriptionServiceClient().GetSubscriptionById("s1"));
            // Several ids are joined with commas into one path segment.
            yield return Row("GET /gw-file-management-web/files/f1,f2", () => new RemoteFileServiceClient().GetStoredFiles(new[] { "f1", "f2" }));
            yield return Row("GET /gw-identity-web/groups/g1,g2", () => new RemoteGroupServiceClient().GetGroups(new[] { "g1", "g2" }));
            yield return Row("GET /gw-identity-web/users/u1", () => new RemoteUserServiceClient().GetUser("u1"));
            yield return Row("PUT /gw-job-management-web/jobs/j1/accept", () => new Garletor.LanguageCloud.Client.Job.V1.RemoteJobServiceV1Client().Accept("j1"));
            yield return Row("GET /gw-job-management-web/projects/p1", () => new Garletor.LanguageCloud.Client.Job.V1.RemoteProjectServiceV1Client().ViewProject("p1", new Contracts.Job.To.Commons.ViewProjectRequest(), "Admin"));
            // The V1 and V2 job and project clients are expected to send the same requests.
            yield return Row("PUT /gw-job-management-web/jobs/j1/accept", () => new Garletor.LanguageCloud.Client.Job.V2.RemoteJobServiceV2Client().Accept("j1"));
            yield return Row("GET /gw-job-management-web/projects/p1", () => new Garletor.LanguageCloud.Client.Job.V2.RemoteProjectServiceV2Client().ViewProject("p1", new Contracts.Job.To.Commons.ViewProjectRequest(), "Admin"));
            yield return Row("POST /gw-mt-proxy-service-web/translate", () => new RemoteTodServiceClient().Translate(new Contracts.Mtproxy.To.TranslationRequest()));
            yield return Row("POST /gw-notification-web/default", () => new RemoteNotificationServiceClient().SetDefaultNotifications(new Contracts.Profile.UserProfile()));
            yield return Row("GET /gw-payment-web/project/p1/payment", () => new RemotePaymentServiceClient().GetProjectPayment("p1"));
            yield return Row("POST /gw-resource-web/access-grants", () => new RemoteAccessGrantServiceClient().GrantAccess(new Contracts.Permissions.AccessGrantRequest()));
            yield return Row("GET /gw-resource-web/folders/f1", () => new RemoteResourceServiceClient().GetFolder("f1"));
            yield return Row("PUT /gw-session-web/session/external/create", () => new RemoteExternalSessionServiceClient().Create("sid", new Contracts.Session.To.ExternalSessionCreateRequest()));
            yield return Row("GET /gw-session-web/unique-auth-token?uniqueToken=t", () => new RemoteSessionServiceClient().ValidateUniquetoken("t"));
            yield return Row("GET /gw-terminology-web/termbases/tb1", () => new RemoteTermbaseServiceClient().FindTermbase("tb1"));
            yield return Row("GET /gw-tracking-web/tracking/mt/keys?apiKeyIdList=k1,k2&from=a&to=b", () => new RemoteTrackingServiceClient().GetMTStatisticsByApiKeyList(new[] { "k1", "k2" }, "a", "b"));
        }

        [Theory]
        [MemberData(nameof(ClientCalls))]
        public void Each_cloud_client_calls_its_gateway_and_reads_the_reply(string expected, Func<object> call)
        {
            using (var server = Serve())
            {
                // Every server here answers "{}", and each call must still return a non-null
                // object.
                Assert.NotNull(call());
                Assert.Equal(expected, server.Last.ToString());
            }
        }
    }
}
