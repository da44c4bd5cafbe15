/*
 * Drives the AI provider against an in-process fake HTTP server and checks both the chat request
 * it builds and how it reads the reply. Provider and Context make a fresh provider and translation
 * context for each call. Chat wraps a model answer in the chat-completions reply shape that the
 * provider parses. The tests cover the request messages and body, error and retry handling, and
 * the configuration check. They also cover the rebuilding of Azure endpoint URLs, which needs no
 * server.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Drarovex.Terminology.API.Model;
using Newtonsoft.Json.Linq;
using OpenAI.Provider.API;
using OpenAI.Provider.API.Models;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>The AI provider's API (064), pointed through its connection at the fake server.</summary>
    public class AIProviderTests
    {
        /// <summary>
        /// Temperature is given on a 0–100 scale, and the translation test expects 50 to reach the
        /// request body as 0.5. The endpoint is the fake server's own URL, so every request lands
        /// there and can be inspected.
        /// </summary>
        private static AIProvider Provider(FakeServer server, string modelType = "Chat Completions", string key = "k-1") =>
            new AIProvider(new ModelConnection
            {
                Provider = "OpenAI", Endpoint = server.Url + "v1/chat/completions", ApiKey = key,
                Model = "gpt-x", ModelType = modelType, Temperature = 50,
            });

        /// <summary>
        /// The term list holds one allowed and one forbidden target term for "printer". The
        /// expected messages carry only the allowed one, so forbidden terms stay out of the prompt.
        /// </summary>
        private static TranslationContext Context() => new TranslationContext
        {
            SourceLanguage = "English", TargetLanguage = "German", SegmentId = "s-3",
            SystemInstructions = "Translate [SOURCE_LANGUAGE] into [TARGET_LANGUAGE].", PromptText = "Keep the tags.",
            SourceXml = "<seg>Load the printer</seg>",
            TermEntries = new List<TermEntry>
            {
                new TermEntry { Text = "printer", Terms = { new TermEntry { Text = "Drucker" }, new TermEntry { Text = "Druckgerät", IsForbidden = true } } },
            },
        };

        /// <summary>
        /// Puts the model's text under choices[0].message.content with the assistant role, where
        /// the provider reads its TransUnits JSON from.
        /// </summary>
        private static string Chat(string content) =>
            new JObject { ["choices"] = new JArray(new JObject { ["message"] = new JObject { ["role"] = "assistant", ["content"] = content } }) }.ToString();

        [Fact]
        public async Task Translation_sends_the_chat_request_and_reads_the_units_back()
        {
            // The second unit has an empty translation. The joined metadata checked below holds a
            // single entry, so such a unit is dropped rather than returned empty.
            using (var server = new FakeServer(Chat("{\"TransUnits\":[{\"Translation\":\"Drucker laden\",\"Comment\":\"short\"},{\"Translation\":\"\"}]}")))
            {
                var response = await Provider(server).GetTranslationResponse(Context());

                Assert.Equal("POST /v1/chat/completions", server.Last.ToString());
                Assert.Equal("Bearer k-1", server.Last.Headers["Authorization"]);
                var body = JObject.Parse(server.Last.Body);
                // Messages come in a fixed order: first the system instructions with the language
                // placeholders filled in. Then source, terms and user prompt follow as separate
                // user messages.
                Assert.Equal(new[]
                {
                    "system: Translate English into German.", "user: Source: <seg>Load the printer</seg>",
                    "user: Terms: \n- printer: Drucker", "user: User Prompt: Keep the tags.",
                }, body["messages"].Select(m => m["role"] + ": " + m["content"]));
                Assert.Equal(0.5, (double)body["temperature"]);
                Assert.Equal("gpt-x", (string)body["model"]);

                Assert.True(response.Successful);
                Assert.Equal("s-3", response.SegmentId);
                Assert.Equal("Drucker laden|short", string.Join(";", response.MetaData.Select(m => m.Value + "|" + m.Comment)));
            }
        }

        [Fact]
        public async Task Server_errors_come_back_as_the_response_error_and_only_transient_ones_are_retried()
        {
            // A 401 whose body carries an error object: its code and message are copied into the
            // response error, and no metadata is set.
            using (var server = new FakeServer("{\"error\":{\"code\":\"invalid_api_key\",\"message\":\"Incorrect key\"}}", 401))
            {
                var denied = await Provider(server).GetTranslationResponse(Context());
                Assert.Equal("invalid_api_key: Incorrect key", denied.Error.Code + ": " + denied.Error.Message);
                Assert.Null(denied.MetaData);

                // With an empty body the error code falls back to the status name. The request
                // count of two, one per call so far, shows that neither the 401 nor the 400 is
                // sent again.
                server.Reply = r => new FakeServer.Answer { Status = 400, Body = "" };
                Assert.Equal("BadRequest", (await Provider(server).GetTranslationResponse(Context())).Error.Code);
                Assert.Equal(2, server.Requests.Count);

                // A 503 is followed by a good reply. The result comes from the second answer and
                // the count rises by two, so the 503 was retried once.
                var answers = new Queue<FakeServer.Answer>(new[] { new FakeServer.Answer { Status = 503, Body = "" }, new FakeServer.Answer { Body = Chat("{\"TransUnits\":[{\"Translation\":\"ok\"}]}") } });
                server.Reply = r => answers.Dequeue();
                Assert.Equal("ok", (await Provider(server).GetTranslationResponse(Context())).MetaData.Single().Value);
                Assert.Equal(4, server.Requests.Count);

                // An empty API key yields null, and the unchanged count shows that no request is
                // made.
                Assert.Null(await Provider(server, key: "").GetTranslationResponse(Context()));
                Assert.Equal(4, server.Requests.Count);
            }
        }

        [Fact]
        public async Task Configuration_test_asks_the_model_to_say_this_is_a_test()
        {
            // The Completions model type accepts a choices[].text reply and sends a plain prompt
            // field instead of chat messages.
            using (var server = new FakeServer("{\"choices\":[{\"text\":\"This is a test.\"}]}"))
            {
                Assert.Null((await Provider(server, "Completions").TestConfiguration()).Error);
                Assert.Equal("Say this is a test.", (string)JObject.Parse(server.Last.Body)["prompt"]);

                server.Reply = r => new FakeServer.Answer { Status = 401, Body = "{\"error\":{\"code\":\"401\",\"message\":\"no\"}}" };
                Assert.Equal("no", (await Provider(server, "Completions").TestConfiguration()).Error.Message);
            }
        }

        [Fact]
        public void Azure_endpoints_are_rebuilt_for_their_deployment()
        {
            // For chat, the path after the deployment segment is replaced by chat/completions and
            // the query string is kept.
            Assert.Equal("https://res.example/openai/deployments/dep1/chat/completions?api-version=2024-02-01",
                AIProvider.GetAzureOpenAIEndpoint(true, "https://res.example/openai/deployments/dep1/whatever?api-version=2024-02-01", "gpt"));
            // A bare resource URL takes the trimmed model name as the deployment, the completions
            // path and a default api-version.
            Assert.Equal("https://res.example/openai/deployments/gpt/completions?api-version=2025-01-01-preview",
                AIProvider.GetAzureOpenAIEndpoint(false, "https://res.example/", " gpt "));
            // A non-https endpoint, or a bare URL with no model name, gives null.
            Assert.Null(AIProvider.GetAzureOpenAIEndpoint(true, "http://res.example/openai/deployments/dep1", "gpt"));
            Assert.Null(AIProvider.GetAzureOpenAIEndpoint(true, "https://res.example/", ""));
        }
    }
}
