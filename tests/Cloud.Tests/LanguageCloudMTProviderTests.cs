/*
 * Tests the cloud machine translation provider as the program itself loads it. Provider rebuilds
 * the plug-in registry from the program's bin folder, clears the session state in the shared
 * ApiContext, and asks TranslationProviderManager for the factory that matches a "languagecloud."
 * URI pointing at a FakeServer. Translation builds the server's reply from a source and target
 * pair, so each test can compare Translate's first hit with the expected German text. The tests
 * cover a mapped direction, a direction found in the subscription's language list, a refused
 * session that leads to a new sign-in, and a run in a separate AppDomain with a copied
 * configuration. All of them write to ApiContext.Current, which is why they share the
 * "LanguageCloud" collection, whose tests xUnit does not run in parallel.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Web;
using Garletor.Core.Bcm.BcmConverters;
using Garletor.Core.Bcm.BcmConverters.Common;
using Garletor.Core.Bcm.BcmModel.Serialization;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Core.PluginFramework;
using Garletor.LanguageCloud.Common;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Tests;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using ITranslationProvider = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// The cloud machine translation provider (292), made by its plug-in's factory from the program's
    /// plug-ins in bin/, its address pointing at the fake server.
    /// </summary>
    [Collection("LanguageCloud")]
    public class LanguageCloudMTProviderTests
    {
        private static readonly CultureInfo En = CultureInfo.GetCultureInfo("en-US");
        private static readonly CultureInfo De = CultureInfo.GetCultureInfo("de-DE");

        /// <summary>
        /// Builds a segment in the given culture that holds one text run; it is used for both sides
        /// of a unit.
        /// </summary>
        private static Segment Text(CultureInfo culture, string text)
        {
            var segment = new Segment(culture);
            segment.Add(text);
            return segment;
        }

        private static string Translation(string source, string target)
        {
            var converter = new TransUnitToBcmConverter(new TransUnitConversionSettings { ConversionType = TransUnitConversionType.TransUnit },
                LanguageRegistryApi.Instance.CultureMetadataManager);
            // Result blocks on the asynchronous conversion, because these helpers are synchronous.
            var document = converter.ConvertToBcmDocumentAsync(new[] { new TranslationUnit(Text(En, source), Text(De, target)) }).Result;
            // The BCM document is serialized with the program's required Newtonsoft settings, then
            // HTML-encoded into a "translation" field. This is the shape the provider has to
            // unpack to produce the plain target text the tests assert.
            return new JObject { ["translation"] = HttpUtility.HtmlEncode(JsonConvert.SerializeObject(document, BcmSerializerSetup.RequiredOptOutNewtonsoftSettings)) }.ToString();
        }

        private static ITranslationProvider Provider(string serverUrl, string query, string key = "key-1")
        {
            // The registry is rebuilt from bin on every call, so the factory found below is the
            // program's own plug-in.
            PluginManager.DefaultPluginRegistry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Programs.Bin));
            // ApiContext.Current is process-wide, so the api key, session id and cached
            // subscription languages are cleared to keep one test's state out of the next.
            ApiContext.Current.ApiKey = null;
            ApiContext.Current.SessionID = null;
            ApiContext.Current.LanguageCache.SubscriptionLanguages = null;
            // The query carries the language-pair and domain mappings, and the credential store
            // below is keyed by this exact URI.
            var uri = new Uri("languagecloud." + serverUrl + "?" + query);
            return TranslationProviderManager.GetTranslationProviderFactory(uri).CreateTranslationProvider(uri, null, new CredentialStore(uri, key));
        }

        /// <summary>
        /// Searches one unit whose German target is empty and flags it with true. results[0][0] is
        /// then the first hit for that unit.
        /// </summary>
        private static SearchResults[] Translate(ITranslationProvider provider) =>
            provider.GetLanguageDirection(new LanguagePair(En, De)).SearchTranslationUnitsMasked(new SearchSettings(),
                new[] { new TranslationUnit(Text(En, "Load the printer"), new Segment(De)) }, new[] { true });

        [Fact]
        public void The_plugins_provider_translates_a_segment_with_the_servers_translation()
        {
            using (var server = new FakeServer(Translation("Load the printer", "Drucker laden")))
            {
                // With no email set, the request is authorized by the api key, as the
                // Authorization assertion below checks.
                ApiContext.Current.Email = null;
                // en-US/de-DE maps to the pair enu-deu, and enu-deu maps to domain gen; the
                // request body's from, to and domainCode must show exactly these.
                var provider = Provider(server.Url, "StudioCodeLPMapping=" + HttpUtility.UrlEncode("en-US/de-DE:enu-deu") + "&LPDomainMapping=" + HttpUtility.UrlEncode("enu-deu:gen"));

                var results = Translate(provider);

                Assert.Equal("Drucker laden", results[0][0].MemoryTranslationUnit.TargetSegment.ToPlain());
                Assert.Equal("POST /gw-mt-proxy-service-web/translate", server.Last.ToString());
                Assert.Equal("LC apiKey=key-1", server.Last.Headers["Authorization"]);
                var request = JObject.Parse(server.Last.Body);
                Assert.Equal("enu>deu gen json-bcm", $"{request["from"]}>{request["to"]} {request["domainCode"]} {request["inputFormat"]}");
                // The text field arrives URL-encoded, so it is decoded before looking for the
                // source sentence.
                Assert.Contains("Load the printer", HttpUtility.UrlDecode((string)request["text"]));
            }
        }

        [Fact]
        public void An_unmapped_direction_takes_the_subscriptions_pair_and_keeps_it()
        {
            // The subscription lists two gen pairs, fra>deu and enu>deu, and only the second fits
            // the en-US to de-DE direction.
            const string expertise = "{\"languageExpertise\":{\"gen\":[{\"languagePair\":{\"from\":{\"id\":\"1\",\"code\":\"fra\"},\"to\":{\"id\":\"2\",\"code\":\"deu\"},\"domainCode\":\"gen\"}},"
                + "{\"languagePair\":{\"from\":{\"id\":\"3\",\"code\":\"enu\"},\"to\":{\"id\":\"2\",\"code\":\"deu\"},\"domainCode\":\"gen\"}}]}}";
            var translation = Translation("Load the printer", "Drucker laden");
            // One server answers the language lookup with the expertise list and every other path
            // with the translation.
            using (var server = new FakeServer(r => new FakeServer.Answer { Body = r.Path.StartsWith("/gw-account-web/languages") ? expertise : translation }))
            {
                var provider = Provider(server.Url, "LPDomainMapping=" + HttpUtility.UrlEncode("enu-deu:gen"));

                Assert.Equal("Drucker laden", Translate(provider)[0][0].MemoryTranslationUnit.TargetSegment.ToPlain());
                // The languages query is the first request, made before any translate call.
                Assert.Equal("GET /gw-account-web/languages?Quality=Q1", server.Requests[0].ToString());
                Assert.Equal("enu>deu", $"{JObject.Parse(server.Last.Body)["from"]}>{JObject.Parse(server.Last.Body)["to"]}");
                // The chosen pair is kept: it now appears as a StudioCodeLPMapping in the
                // provider's URI query.
                Assert.Contains("StudioCodeLPMapping=" + HttpUtility.UrlEncode("en-US/de-DE:enu-deu"), provider.Uri.Query);
            }
        }

        [Fact]
        public void A_refused_session_signs_in_again_and_the_translation_is_retried()
        {
            var translation = Translation("Load the printer", "Drucker laden");
            using (var server = new FakeServer())
            {
                int translations = 0;
                // Login answers with token sid-2, other non-translate paths get empty answers, and
                // translate calls are counted: the first gets 401 and any later one gets the
                // translation.
                server.Reply = r => r.Path.EndsWith("/login") ? new FakeServer.Answer { Body = "{\"token\":\"sid-2\"}" }
                    : !r.Path.EndsWith("/translate") ? new FakeServer.Answer()
                    : ++translations == 1 ? new FakeServer.Answer { Status = 401, Body = "{\"errorCode\":\"x\",\"message\":\"expired\"}" }
                    : new FakeServer.Answer { Body = translation };
                // Email and password are set so that a new sign-in is possible, and the credential
                // key below is empty.
                ApiContext.Current.Email = "me@example.com";
                ApiContext.Current.Password = "pw";
                var provider = Provider(server.Url, "StudioCodeLPMapping=" + HttpUtility.UrlEncode("en-US/de-DE:enu-deu") + "&LPDomainMapping=" + HttpUtility.UrlEncode("enu-deu:gen"), key: "");

                Assert.Equal("Drucker laden", Translate(provider)[0][0].MemoryTranslationUnit.TargetSegment.ToPlain());
                // The retried request carries the session token from the new login instead of an
                // api key.
                Assert.Equal("LC SID=sid-2", server.Last.Headers["Authorization"]);
                // Exactly two translate calls were made: the refused one and its retry.
                Assert.Equal(2, translations);
            }
        }

        /// <summary>
        /// The provider reads its settings from the program's configuration (bin/TelvoDex.exe.config): in a domain whose
        /// configuration that is (a copy, as the provider writes its instance id into it), a segment is translated.
        /// </summary>
        [Fact]
        public void The_provider_translates_with_the_programs_configuration()
        {
            using (var server = new FakeServer(Translation("Load the printer", "Drucker laden")))
            {
                // A GUID file name keeps parallel or repeated runs from clashing; the copy is
                // deleted in the finally block.
                var configuration = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".config");
                File.Copy(Path.Combine(Programs.Bin, "TelvoDex.exe.config"), configuration);
                // The domain shadow-copies as the test runner's does: under Mono, one assembly loaded both from a shadow
                // copy and from bin/ gives two types, and the provider's converter then misses the segment's members.
                var program = AppDomain.CreateDomain("TelvoDex", null,
                    new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = configuration, ShadowCopyFiles = AppDomain.CurrentDomain.SetupInformation.ShadowCopyFiles, CachePath = AppDomain.CurrentDomain.SetupInformation.CachePath });
                try
                {
                    // The server URL is passed through domain data because the callback is a
                    // static method with no arguments, and the result comes back the same way.
                    program.SetData("server", server.Url);
                    // DoCallBack runs TranslateInThisDomain inside the new domain, whose
                    // configuration file is the copy.
                    program.DoCallBack(TranslateInThisDomain);

                    Assert.Equal("Drucker laden", program.GetData("translation"));
                }
                finally
                {
                    // The domain is unloaded and the copied configuration removed even when the
                    // assertion fails.
                    AppDomain.Unload(program);
                    File.Delete(configuration);
                }
            }
        }

        /// <summary>
        /// Runs inside the other domain, so the static fields and ApiContext it touches are that
        /// domain's own.
        /// </summary>
        private static void TranslateInThisDomain()
        {
            try
            {
                var provider = Provider((string)AppDomain.CurrentDomain.GetData("server"),
                    "StudioCodeLPMapping=" + HttpUtility.UrlEncode("en-US/de-DE:enu-deu") + "&LPDomainMapping=" + HttpUtility.UrlEncode("enu-deu:gen"));
                AppDomain.CurrentDomain.SetData("translation", Translate(provider)[0][0].MemoryTranslationUnit.TargetSegment.ToPlain());
            }
            catch (Exception e)
            {
                // A failure is stored as text instead of being thrown, so the assertion shows the
                // exception and its stack trace as the mismatched value.
                AppDomain.CurrentDomain.SetData("translation", e.ToString());
            }
        }

        /// <summary>
        /// An in-memory credential store keyed by URI: GetCredential returns null for an unknown
        /// URI, and AddCredential replaces any credential already stored.
        /// </summary>
        private sealed class CredentialStore : ITranslationProviderCredentialStore
        {
            private readonly Dictionary<Uri, TranslationProviderCredential> _credentials = new Dictionary<Uri, TranslationProviderCredential>();

            public CredentialStore(Uri uri, string key) => _credentials[uri] = new TranslationProviderCredential(key, false);

            public TranslationProviderCredential GetCredential(Uri uri) => _credentials.TryGetValue(uri, out var credential) ? credential : null;

            public void AddCredential(Uri uri, TranslationProviderCredential credential) => _credentials[uri] = credential;
        }
    }
}
