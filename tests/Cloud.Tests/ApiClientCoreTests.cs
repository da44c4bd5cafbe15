/*
 * Exercises the core of the REST client. This covers the factory that builds a service over a base
 * URL with handler and resolver hooks, and the mapping of failed replies to typed exceptions. It
 * also covers query-string building, the tolerant enum converter, the JSON helper's error wrapping
 * and the context scopes that flow across awaits. Calls go to the fake server only where the wire
 * form must be checked; the rest are plain unit checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.Core.Exceptions;
using Garletor.ApiClientSdk.StudioKeyManagement;
using Newtonsoft.Json;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>The REST client core (233) as the SDK's services use it.</summary>
    public class ApiClientCoreTests
    {
        [Fact]
        public async Task Factory_built_client_sends_json_to_the_base_url_with_a_trace_id()
        {
            // The extra arguments add an Encrypted-Session-Id header to the reply, and the client
            // returns it as the key's SessionId.
            using (var server = new FakeServer("{\"modulus\":\"m\",\"exponent\":\"e\"}", 200, "Encrypted-Session-Id", "s-1"))
            {
                var resolved = new List<string>();
                // The base URL has no trailing slash, yet the request path below reads /api/
                // followed by the service route, so the two are joined with one separator.
                var client = new ApiClientFactory<EncryptionService>(server.Url + "api")
                    .AddHandler(new DefaultTraceIdHandler())
                    .AddServiceResolver(url => { resolved.Add(url); return url; })
                    .Build();

                var key = await client.GeneratePublicKey(CancellationToken.None);

                Assert.Equal("POST /api/studio-key-management/v1/encryption", server.Last.ToString());
                Assert.Equal("{\"content\":\"test\"}", server.Last.Body);
                // DefaultTraceIdHandler sets the TR_ID request header to a GUID.
                Assert.True(Guid.TryParse(server.Last.Headers["TR_ID"], out _));
                // The resolver is handed the full request URL, once for this call.
                Assert.Equal(new[] { server.Url + "api/studio-key-management/v1/encryption" }, resolved);
                Assert.Equal("s-1", key.SessionId);
                Assert.Equal("m", key.PublicKeyResponse.Modulus);
            }
        }

        [Fact]
        public async Task Failed_replies_become_typed_exceptions_with_the_error_and_trace_id()
        {
            using (var server = new FakeServer())
            {
                var client = new ApiClientFactory<KeyManagementService>(server.Url).Build();

                // Each reply is set before the call it answers. The two 403 bodies differ in
                // errorCode: invalid_ip selects IpRestrictedException, while another code gives
                // ApiForbiddenException.
                server.Reply = r => new FakeServer.Answer { Status = 401, Body = "{\"message\":\"who\"}" };
                await Assert.ThrowsAsync<ApiUnauthorizedException>(() => client.GetKey(CancellationToken.None));

                server.Reply = r => new FakeServer.Answer { Status = 403, Body = "{\"errorCode\":\"invalid_ip\"}" };
                await Assert.ThrowsAsync<IpRestrictedException>(() => client.GetKey(CancellationToken.None));

                // A details value given as a plain string comes back as the first detail's Value.
                server.Reply = r => new FakeServer.Answer { Status = 403, Body = "{\"errorCode\":\"denied\",\"details\":\"read only\"}" };
                var forbidden = await Assert.ThrowsAsync<ApiForbiddenException>(() => client.GetKey(CancellationToken.None));
                Assert.Equal("read only", forbidden.ApiError.Details[0].Value);

                // The reply carries a TR_ID header. The exception keeps it as TraceId and ends its
                // message with TraceId=t-9.
                server.Reply = r => new FakeServer.Answer { Status = 500, Body = "{\"errorCode\":\"E1\",\"details\":[{\"name\":\"n\"}]}", Headers = new[] { "TR_ID", "t-9" } };
                var error = await Assert.ThrowsAsync<ApiErrorException>(() => client.GetKey(CancellationToken.None));
                Assert.Equal(HttpStatusCode.InternalServerError, error.StatusCode);
                Assert.Equal("E1", error.ApiError.ErrorCode);
                Assert.Equal("n", error.ApiError.Details[0].Name);
                Assert.Equal("t-9", error.TraceId);
                Assert.EndsWith("TraceId=t-9", error.Message);
            }

            // The test expects no answer at this loopback port, so the send fails and surfaces as
            // ApiConnectionException rather than as an HTTP error.
            var offline = new ApiClientFactory<KeyManagementService>("http://127.0.0.1:9/").Build();
            await Assert.ThrowsAsync<ApiConnectionException>(() => offline.GetKey(CancellationToken.None));
        }

        /// <summary>
        /// Quick has an EnumMember value and Slow has none, which shows the text the URL builder
        /// writes for each.
        /// </summary>
        private enum Mode
        {
            [EnumMember(Value = "quick-mode")]
            Quick,
            Slow,
        }

        [Fact]
        public void Url_builder_fills_placeholders_and_appends_query_values()
        {
            // Expected: id fills the placeholder and does not reach the query, and Quick is
            // written as its EnumMember value while Slow uses its name. Null and empty values are
            // skipped, the array repeats its key for each item, and spaces become %20. The
            // remaining keys keep dictionary order.
            var url = UrlBuilder.BuildWithParameters("/items/{id}", new Dictionary<string, object>
            {
                { "id", "a1" },
                { "mode", Mode.Quick },
                { "other", Mode.Slow },
                { "skip", null },
                { "empty", "" },
                { "tags", new[] { "x y", "z" } },
                { "q", "a b" },
            });

            Assert.Equal("/items/a1?mode=quick-mode&other=Slow&tags=x%20y&tags=z&q=a%20b", url);
        }

        [Fact]
        public void Url_builder_fills_a_placeholder_with_an_enum_value()
        {
            // Placeholders take the same enum text as query values.
            var url = UrlBuilder.BuildWithParameters("/items/{mode}/runs", new Dictionary<string, object> { { "mode", Mode.Quick } });

            Assert.Equal("/items/quick-mode/runs", url);
        }

        /// <summary>
        /// Colour has an UnknownValue member for the converter to fall back on; Shape has none.
        /// </summary>
        private enum Colour
        {
            Red,
            UnknownValue,
        }

        private enum Shape
        {
            Round,
        }

        [Fact]
        public void Tolerant_enum_converter_reads_unknown_names_as_unknown_value()
        {
            var settings = new JsonSerializerSettings { Converters = { new TolerantEnumConverter() } };

            Assert.Equal(Colour.Red, JsonConvert.DeserializeObject<Colour>("\"Red\"", settings));
            Assert.Equal(Colour.UnknownValue, JsonConvert.DeserializeObject<Colour>("\"Purple\"", settings));
            Assert.Equal(Colour.UnknownValue, JsonConvert.DeserializeObject<Colour?>("\"Purple\"", settings));
            // Without an UnknownValue member, an unknown name still fails.
            Assert.Throws<JsonSerializationException>(() => JsonConvert.DeserializeObject<Shape>("\"Square\"", settings));
        }

        [Fact]
        public void Json_helper_wraps_bad_payloads_and_shortens_long_ones()
        {
            // The exception message quotes the payload and names the target type.
            var shortError = Assert.Throws<ModelDeserializationException>(() => JsonConvertHelper.TryDeserializeObject<int[]>("{oops"));
            Assert.Contains("\"{oops\"", shortError.Message);
            Assert.Contains("Int32[]", shortError.Message);

            // The payload is 1501 characters long, and the message carries a marker in place of
            // it.
            var longPayload = "[" + new string('x', 1500);
            var longError = Assert.Throws<ModelDeserializationException>(() => JsonConvertHelper.TryDeserializeObject<int[]>(longPayload));
            Assert.Contains("< PAYLOAD REMOVED TO FIT INTO LOG SPACE >", longError.Message);
            Assert.DoesNotContain(longPayload, longError.Message);

            // The stream overload parses from a stream and wraps a truncated array the same way.
            var stream = new MemoryStream(Encoding.UTF8.GetBytes("[1,2]"));
            Assert.Equal(new[] { 1, 2 }, JsonConvertHelper.TryDeserializeObjectStream<int[]>(stream));
            Assert.Throws<ModelDeserializationException>(() => JsonConvertHelper.TryDeserializeObjectStream<int[]>(new MemoryStream(Encoding.UTF8.GetBytes("[1,"))));
        }

        [Fact]
        public async Task Context_scopes_shadow_outer_values_and_flow_into_awaited_code()
        {
            using (ApiClientContext.BeginScope(new Dictionary<string, object> { { "tenant", "outer" }, { "user", "u" } }))
            {
                // The inner scope shadows both keys. A null value still counts as set, so user
                // reads as present and null rather than falling through to u.
                using (ApiClientContext.BeginScope(new Dictionary<string, object> { { "tenant", "inner" }, { "user", null } }))
                {
                    // Yield makes the rest of the method run as a continuation, which checks that
                    // the values survive an await.
                    await Task.Yield();
                    Assert.True(ApiClientContext.TryGetValue("tenant", out var tenant));
                    Assert.Equal("inner", tenant);
                    Assert.True(ApiClientContext.TryGetValue("user", out var user));
                    Assert.Null(user);
                }

                // Disposing the inner scope restores the outer values, and disposing the outer one
                // leaves no value at all.
                Assert.True(ApiClientContext.TryGetValue("tenant", out var restored));
                Assert.Equal("outer", restored);
            }

            Assert.False(ApiClientContext.TryGetValue("tenant", out _));
        }
    }
}
