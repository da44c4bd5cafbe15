/*
 * Tests the REST clients from the client SDK against FakeServer, each built through
 * GroupShareClientProvider's builders or factories with the fake server's URL as base. Each test
 * drives a client call, then checks the recorded request (method, path, body, headers) and how the
 * reply is turned into a result or an exception. Replies are changed between calls by assigning
 * server.Reply, so later requests in a test see new answers while earlier ones stay in Requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using GARLETOR.ApiClientSDK.GS;
using GARLETOR.ApiClientSDK.GS.Exceptions;
using GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates;
using GARLETOR.ApiClientSDK.GS.Models.TmService;
using GARLETOR.ApiClientSDK.GS.Rest;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>The server REST clients (236), built the way the desktop's server connection builds them.</summary>
    public class GroupShareClientTests
    {
        [Fact]
        public async Task Terminology_client_posts_concept_xml_and_reads_back_the_new_id()
        {
            // The fake answers every request with status 200 and body 42.
            using (var server = new FakeServer("42"))
            {
                var client = new GroupShareClientProvider()
                    .GetBuilder<ITerminologyManagementV2Client, TerminologyManagementV2Client>(server.Url)
                    .AddUserAgentHeader("Tool", "1.2")
                    .Build();

                // The bare JSON number 42 is read as the new concept id.
                Assert.Equal(42, await client.AddConceptXmlAsync("tb1", "<conceptGrp/>"));
                // The termbase id passed to the call, tb1, becomes part of the path.
                Assert.Equal("POST /api/multiterm/v2/termbases/tb1/conceptxmls", server.Last.ToString());
                // The concept XML is posted as JSON, with isComplete set to true.
                Assert.Equal("{\"conceptXml\":\"<conceptGrp/>\",\"isComplete\":true}", server.Last.Body);
                // AddUserAgentHeader("Tool", "1.2") yields the header value Tool/1.2.
                Assert.Equal("Tool/1.2", server.Last.Headers["User-Agent"]);

                // A quoted "42" is a JSON string, not a number; the test expects
                // InvalidOperationException for it.
                server.Reply = r => new FakeServer.Answer { Body = "\"42\"" };
                await Assert.ThrowsAsync<InvalidOperationException>(() => client.AddConceptXmlAsync("tb1", "<conceptGrp/>"));
            }
        }

        [Fact]
        public async Task Failed_replies_become_the_exception_of_their_status_with_message_and_trace_id()
        {
            using (var server = new FakeServer())
            {
                var client = new GroupShareClientProvider()
                    .GetBuilder<IProjectServerV4Client, ProjectServerV4Client>(server.Url)
                    .Build();
                // The same call is repeated below, each time after a new Reply sets another
                // failure status.
                Func<Task> call = () => client.QueryTemplateDetails("<t/>");

                // The test expects the 404 to become ResourceNotFoundException, whose message
                // carries the body's Message and ends with the TR_ID header as TraceId.
                server.Reply = r => new FakeServer.Answer { Status = 404, Body = "{\"Message\":\"gone\"}", Headers = new[] { "TR_ID", "t-1" } };
                var notFound = await Assert.ThrowsAsync<ResourceNotFoundException>(call);
                Assert.Equal(HttpStatusCode.NotFound, notFound.StatusCode);
                Assert.Contains("Full response content: gone", notFound.Message);
                Assert.EndsWith(" TraceId=t-1", notFound.Message);

                server.Reply = r => new FakeServer.Answer { Status = 403 };
                await Assert.ThrowsAsync<NoPermissionException>(call);
                server.Reply = r => new FakeServer.Answer { Status = 405 };
                await Assert.ThrowsAsync<ApiMethodNotAllowedException>(call);
                server.Reply = r => new FakeServer.Answer { Status = 400 };
                await Assert.ThrowsAsync<ClientSideException>(call);
                server.Reply = r => new FakeServer.Answer { Status = 409 };
                // ThrowsAnyAsync accepts any ApiClientException subtype for 409; only its
                // StatusCode is checked.
                Assert.Equal(HttpStatusCode.Conflict, (await Assert.ThrowsAnyAsync<ApiClientException>(call)).StatusCode);
                server.Reply = r => new FakeServer.Answer { Status = 503, Body = "not json" };
                // A body that is not JSON still appears in the message as raw text.
                Assert.Contains("Full response content: not json", (await Assert.ThrowsAsync<ServerSideException>(call)).Message);

                // The failures leave the request unchanged: the last body is still the imported
                // XML wrapped as importedXml.
                Assert.Equal("{\"importedXml\":\"<t/>\"}", server.Last.Body);
            }

            using (var server = new FakeServer("{\"sourceLanguageCode\":\"en-US\"}", 500))
            {
                // With HandleErrorsForResponse false the 500 status raises nothing, and the body
                // is deserialized as a normal reply.
                var lenient = new GroupShareClientProvider()
                    .GetBuilder<IProjectServerV4Client, ProjectServerV4Client>(server.Url, o => o.HandleErrorsForResponse = false)
                    .Build();
                Assert.Equal("en-US", (await lenient.QueryTemplateDetails("<t/>")).SourceLanguageCode);
            }
        }

        [Fact]
        public async Task Tm_service_reads_language_resources_by_kind_and_routes_tms_by_location()
        {
            var tmId = Guid.NewGuid();
            // Paths ending in /resources get three resources; other POSTs get the new TM id as a
            // JSON string and other GETs a TM named Main.
            using (var server = new FakeServer(r => new FakeServer.Answer
            {
                Body = r.Path.EndsWith("/resources")
                    ? "[{\"type\":\"Abbreviations\",\"items\":[\"e.g.\"]}," +
                      "{\"Type\":\"SegmentationRules\",\"rulesType\":\"ParagraphBased\",\"rules\":[{\"precedingPattern\":\"\\\\.\",\"exceptions\":[{\"contextType\":2}]}]}," +
                      "{\"type\":\"NumberRecognizer\",\"definition\":{}}]"
                    : r.Method == "POST" ? "\"" + tmId + "\"" : "{\"name\":\"Main\"}",
            }))
            {
                var client = new GroupShareClientProvider()
                    .GetFactory<TmServiceClient, TmServiceClient>(server.Url)
                    .Build();

                var resources = await client.GetLanguageResourcesAsync(Guid.Empty);
                // Resources are typed by their type field: Abbreviations becomes WordListResource,
                // SegmentationRules (here spelt Type) the rules request, and NumberRecognizer the
                // recognizer response.
                Assert.Equal(new[] { "e.g." }, Assert.IsType<WordListResource>(resources[0]).Items);
                var rules = Assert.IsType<SegmentationRulesResourceRequest>(resources[1]);
                Assert.Equal(SegmentationRulesType.ParagraphBased, rules.RulesType);
                Assert.Equal("\\.", rules.Rules[0].PrecedingPattern);
                // The numeric contextType 2 maps to AbbreviationException.
                Assert.Equal(ContextType.AbbreviationException, rules.Rules[0].Exceptions[0].ContextType);
                Assert.IsType<RecognizerResourceResponse<NumberRecognizerDefinition>>(resources[2]);

                server.Reply = r => new FakeServer.Answer { Body = "[{\"type\":\"Undefined\"}]" };
                // An Undefined type fails as ModelDeserializationException wrapping an
                // InvalidOperationException.
                Assert.IsType<InvalidOperationException>((await Assert.ThrowsAsync<ModelDeserializationException>(() => client.GetLanguageResourcesAsync(Guid.Empty))).InnerException);

                server.Reply = r => new FakeServer.Answer { Body = r.Method == "POST" ? "\"" + tmId + "\"" : "{\"name\":\"Main\"}" };
                // OnPremise routes TM calls under /api/tm-service/v1.
                client.ClientSettings = new TmServiceClientSettings { Location = ServiceLocation.OnPremise };
                var created = await client.CreateTranslationMemoryAsync(new TranslationMemory
                {
                    Name = "Main",
                    Metadata = new List<RestMetadataItem> { new RestMetadataItem { Key = "IsProjectTm", Value = "false" } },
                });
                Assert.Equal("Main", created.Name);
                // Skip(2) passes over the two resource requests made above; creation posts the TM,
                // then reads it back by the id the POST returned.
                Assert.Equal(new[] { "POST /api/tm-service/v1/tms", "GET /api/tm-service/v1/tms/" + tmId },
                    server.Requests.Skip(2).Select(r => r.ToString()));
                Assert.Contains("\"name\":\"Main\"", server.Requests[2].Body);
                // The metadata list is sent as one JSON object mapping keys to values.
                Assert.Contains("\"metadata\":{\"IsProjectTm\":\"false\"}", server.Requests[2].Body);

                client.ClientSettings = new TmServiceClientSettings();
                await client.GetTranslationMemoryAsync(tmId);
                // Default settings route the same read to /translation-memories/{id} instead.
                Assert.Equal("GET /translation-memories/" + tmId, server.Last.ToString());
            }
        }

        /// <summary>
        /// A DelegatingHandler that counts the requests passing through it; Interlocked keeps the
        /// count right if requests run on several threads.
        /// </summary>
        private sealed class CountingHandler : DelegatingHandler
        {
            public int Calls;

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Interlocked.Increment(ref Calls);
                return base.SendAsync(request, cancellationToken);
            }
        }

        /// <summary>Posts go to a queue nobody runs, as on a UI thread blocked in a synchronous call.</summary>
        private sealed class BlockedThreadContext : SynchronizationContext
        {
            /// <summary>
            /// Only Post is overridden; Send keeps the base behaviour of running the callback at
            /// once.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
            }
        }

        [Fact]
        public async Task Every_handler_added_to_the_factory_sees_the_request()
        {
            using (var server = new FakeServer("42"))
            {
                var first = new CountingHandler();
                var second = new CountingHandler();
                // Handlers are chained in the order added, and each must see the one request
                // exactly once.
                var client = new GroupShareClientFactory<TerminologyManagementV2Client>(server.Url)
                    .AddHandler(first)
                    .AddHandler(second)
                    .Build();

                Assert.Equal(42, await client.AddConceptXmlAsync("tb1", "<conceptGrp/>"));
                Assert.Equal(1, first.Calls);
                Assert.Equal(1, second.Calls);
            }
        }

        [Fact]
        public async Task The_factory_builds_again_after_a_built_client_has_sent_a_request()
        {
            using (var server = new FakeServer("42"))
            {
                var handler = new CountingHandler();
                var factory = new GroupShareClientProvider()
                    .GetFactory<ITerminologyManagementV2Client, TerminologyManagementV2Client>(server.Url)
                    .AddHandler(handler);

                // Building twice from one factory must work; the same handler serves each built
                // client, so it counts 2.
                Assert.Equal(42, await factory.Build().AddConceptXmlAsync("tb1", "<conceptGrp/>"));
                Assert.Equal(42, await factory.Build().AddConceptXmlAsync("tb1", "<conceptGrp/>"));
                Assert.Equal(2, handler.Calls);
            }
        }

        [Fact]
        public void The_synchronous_saml_token_call_returns_on_a_thread_whose_context_is_blocked()
        {
            using (var server = new FakeServer(r => new FakeServer.Answer { Body = "saml", ContentType = "text/plain" }))
            {
                var client = new GroupShareClientProvider().GetBuilder<IAuthClient, AuthClient>(server.Url).Build();
                string token = null;
                var thread = new Thread(() =>
                {
                    // The context is set on the worker thread only, so the synchronous call runs
                    // on a thread where nothing posted to its context ever runs.
                    SynchronizationContext.SetSynchronizationContext(new BlockedThreadContext());
                    token = client.SamlTokenFromBearer();
                }) { IsBackground = true };

                thread.Start();

                // Join returns false if the call still hangs after 20 seconds, which fails the
                // test.
                Assert.True(thread.Join(TimeSpan.FromSeconds(20)));
                Assert.Equal("saml", token);
                Assert.Equal("POST /authentication/api/samltokenfrombearer", server.Last.ToString());
            }
        }

        [Fact]
        public async Task Tms_are_filtered_by_language_codes_in_their_usual_case()
        {
            using (var server = new FakeServer("{\"items\":[]}"))
            {
                var client = new GroupShareClientProvider()
                    .GetFactory<TmServiceClient, TmServiceClient>(server.Url)
                    .Build();
                client.ClientSettings = new TmServiceClientSettings();

                await client.GetTranslationMemoriesAsync(new TranslationMemoryQuery
                {
                    SourceLanguageCodes = new[] { "en-US" },
                    TargetLanguageCodes = new[] { "de-DE" },
                });

                // The query string is unescaped before the filter text is matched.
                var path = Uri.UnescapeDataString(server.Last.Path);
                // Language codes are compared in lower case on both sides, so en-US is sent as
                // 'en-us' against tolower(ld/Source).
                Assert.Contains("tolower(ld/Source) eq 'en-us'", path);
                Assert.Contains("tolower(ld/Target) eq 'de-de'", path);
            }
        }
    }
}
