/*
 * Tests the AI translation provider end to end. Provider loads the plug-ins from the program's bin
 * folder and asks the factory registered under ProviderUri for a provider. It passes the options
 * serialized as JSON and an in-memory credential store, and points the connection at a FakeServer
 * that returns a chat reply built by Chat. Unit builds a translation unit whose document segment
 * pair carries a bold tag pair, so the tests can follow the tag into the request and back into the
 * target segment. The tests read the last request the server saw and the segment the provider
 * returns, and the last one checks that an empty credential store stops the factory.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.Core.PluginFramework;
using DocumentItemFactory = Garletor.FileTypeSupport.Framework.Bilingual.DocumentItemFactory;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Tests;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OpenAI.Provider.API.Models;
using OpenAI.Provider.Model;
using Xunit;
using ITranslationProvider = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// The AI provider's translation provider (079), made by its plug-in's factory from the program's plug-ins in
    /// bin/, its connection pointing at the fake server.
    /// </summary>
    [Collection("LanguageCloud")]
    public class OpenAIProviderTests
    {
        private static readonly CultureInfo En = CultureInfo.GetCultureInfo("en-US");
        private static readonly CultureInfo De = CultureInfo.GetCultureInfo("de-DE");
        /// <summary>
        /// The factory is looked up by this URI and the credential is stored under it, so both
        /// places must use the same value.
        /// </summary>
        private static readonly Uri ProviderUri = new Uri("tradoscopilotopenai:///");

        /// <summary>
        /// Wraps the model's reply as a chat completion response with one choice whose assistant
        /// message content is the given string; the tests pass a JSON object with a TransUnits
        /// array, so the translation travels as JSON inside that string.
        /// </summary>
        private static string Chat(string content) =>
            new JObject { ["choices"] = new JArray(new JObject { ["message"] = new JObject { ["role"] = "assistant", ["content"] = content } }) }.ToString();

        private static ITranslationProvider Provider(FakeServer server, string termbaseUri = null)
        {
            // The registry is static and replaced on every call; xUnit runs the tests of one
            // collection one after another, so no other test swaps it while this provider is
            // built.
            PluginManager.DefaultPluginRegistry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Programs.Bin));
            // UseCachedResults is false so each search reaches the server and server.Last is the
            // request just made. Terminology lookup is switched on only when a termbase URI is
            // given.
            var options = new ProviderOptions
            {
                Connection = new ModelConnection
                {
                    Name = "local", Provider = "OpenAI", Endpoint = server.Url + "v1/chat/completions", Model = "gpt-x",
                    ModelType = "Chat Completions", Temperature = 0,
                },
                Prompt = new ModelPrompt { Id = "p-1", Name = "Translate", SystemText = "Translate [SOURCE_LANGUAGE] into [TARGET_LANGUAGE].", Text = "Keep the tags." },
                UseCachedResults = false,
                UseTerminologyProvider = termbaseUri != null,
                TermbaseUri = termbaseUri,
            };
            // The key stored here is what the first test expects as the bearer token.
            var credentials = new Dictionary<Uri, TranslationProviderCredential> { [ProviderUri] = new TranslationProviderCredential("k-1", true) };
            // The options reach the factory as JSON text, so their property names must match what
            // the plug-in reads.
            return TranslationProviderManager.GetTranslationProviderFactory(ProviderUri)
                .CreateTranslationProvider(ProviderUri, JsonConvert.SerializeObject(options), new CredentialStore(credentials));
        }

        /// <summary>"Load the printer" with "the" in a bold tag pair, as a document segment pair.</summary>
        private static TranslationUnit Unit()
        {
            var items = new DocumentItemFactory();
            var properties = items.CreateSegmentPairProperties();
            var source = items.CreateSegment(properties);
            source.Add(items.CreateText(items.PropertiesFactory.CreateTextProperties("Load ")));
            var bold = items.CreateTagPair(items.PropertiesFactory.CreateStartTagProperties("<b>"), items.PropertiesFactory.CreateEndTagProperties("</b>"));
            // This tag id is what the prompt shows as TagPair1, and what the returned Start and
            // End tags carry.
            bold.StartTagProperties.TagId = new TagId("1");
            bold.Add(items.CreateText(items.PropertiesFactory.CreateTextProperties("the")));
            source.Add(bold);
            source.Add(items.CreateText(items.PropertiesFactory.CreateTextProperties(" printer")));
            // The plain source segment holds only the text; the tags reach the provider through
            // DocumentSegmentPair alone.
            var sourceSegment = new Segment(En);
            sourceSegment.Add("Load the printer");
            return new TranslationUnit(sourceSegment, new Segment(De))
            {
                DocumentSegmentPair = items.CreateSegmentPair(source, items.CreateSegment(properties)),
            };
        }

        [Fact]
        public void The_plugins_provider_translates_a_segment_with_the_servers_translation_and_the_documents_tags()
        {
            // The reply puts the tag pair around a different word than the source did, so the test
            // can see the tags placed from the reply.
            using (var server = new FakeServer(Chat("{\"TransUnits\":[{\"Translation\":\"<TagPair1>Den</TagPair1> Drucker laden\"}]}")))
            {
                var provider = Provider(server);

                var results = provider.GetLanguageDirection(new LanguagePair(En, De))
                    .SearchTranslationUnitsMasked(new SearchSettings(), new[] { Unit() }, new[] { true });

                Assert.Equal("POST /v1/chat/completions", server.Last.ToString());
                Assert.Equal("Bearer k-1", server.Last.Headers["Authorization"]);
                // The messages must come in this order: the system prompt with its placeholders
                // filled from the two cultures, the source text with its tags written as TagPair1,
                // then the user prompt.
                Assert.Equal(new[] { "system: Translate en-US into de-DE.", "user: Source: Load <TagPair1>the</TagPair1> printer", "user: User Prompt: Keep the tags." },
                    JObject.Parse(server.Last.Body)["messages"].Select(m => m["role"] + ": " + m["content"]));
                // The first result of the first unit.
                var target = results[0][0].MemoryTranslationUnit.TargetSegment;
                Assert.Equal("Den Drucker laden", target.ToPlain());
                Assert.Equal(new[] { "Start 1", "End 1" }, target.Elements.OfType<Tag>().Select(t => t.Type + " " + t.TagID));
            }
        }

        [Fact]
        public void The_plugins_provider_sends_the_termbases_allowed_terms_with_the_segment()
        {
            FakeTermbase.StartApi();
            using (var server = new FakeServer(Chat("{\"TransUnits\":[{\"Translation\":\"<TagPair1>Den</TagPair1> Drucker laden\"}]}")))
            {
                // The fake termbase's address is handed to the provider as its termbase URI.
                var provider = Provider(server, FakeTermbase.Address.AbsoluteUri);

                provider.GetLanguageDirection(new LanguagePair(En, De))
                    .SearchTranslationUnitsMasked(new SearchSettings(), new[] { Unit() }, new[] { true });

                // The termbase's search log must hold the segment's plain text and the language
                // pair, so the lookup ran before the request; its terms reach the model as a
                // separate user message.
                Assert.Contains("Load the printer|English>German|10|Fuzzy", FakeTermbase.Instance.Searches);
                Assert.Contains("user: Terms: \n- printer: Drucker",
                    JObject.Parse(server.Last.Body)["messages"].Select(m => m["role"] + ": " + m["content"]));
            }
        }

        [Fact]
        public void Without_a_stored_key_no_provider_is_made()
        {
            // The store below is empty, so GetCredential returns null for ProviderUri and the
            // factory throws before any provider exists.
            PluginManager.DefaultPluginRegistry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Programs.Bin));
            var state = JsonConvert.SerializeObject(new ProviderOptions { Connection = new ModelConnection { Name = "local", Endpoint = "http://127.0.0.1:1/" } });

            Assert.Throws<TranslationProviderAuthenticationException>(() => TranslationProviderManager.GetTranslationProviderFactory(ProviderUri)
                .CreateTranslationProvider(ProviderUri, state, new CredentialStore(new Dictionary<Uri, TranslationProviderCredential>())));
        }

        /// <summary>
        /// An in-memory store: an unknown URI gives null rather than an exception, and
        /// AddCredential overwrites any credential already stored for the URI.
        /// </summary>
        private sealed class CredentialStore : ITranslationProviderCredentialStore
        {
            private readonly Dictionary<Uri, TranslationProviderCredential> _credentials;

            public CredentialStore(Dictionary<Uri, TranslationProviderCredential> credentials) => _credentials = credentials;

            public TranslationProviderCredential GetCredential(Uri uri) => _credentials.TryGetValue(uri, out var credential) ? credential : null;

            public void AddCredential(Uri uri, TranslationProviderCredential credential) => _credentials[uri] = credential;
        }
    }
}
