/*
 * Tests the best match translation provider end to end, made in five ways. It is made by the
 * factory the modules register in a container, by the global provider manager over the program's
 * plug-ins, through the AnyTM wrapper, by the machine translation factory from a stored
 * credential, and by the provider's WinForms dialog. Two fake servers route answers by path
 * prefix. The first answers with a profile's engine and a translate result carrying a serialized
 * BCM document. The second answers with sign-in regions, user, account, engine lists and a plain
 * text translation. StartModules and Modules register the modules after the platform's and point
 * the account context at the server, so every request in these tests lands on the fake.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Garletor.BestMatchService.TranslationProvider;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.Credential;
using Garletor.BestMatchServiceStudioIntegration.Common.UI;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Core.Bcm.BcmConverters;
using Garletor.Core.Bcm.BcmConverters.Common;
using Garletor.Core.Bcm.BcmModel.Serialization;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Moq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// The best match translation provider (248), made by the factory its module registers in the program's
    /// container, over the account context of the sign-in service (249) that points at the fake server.
    /// </summary>
    public class BestMatchTranslationProviderTests
    {
        private static readonly CultureInfo En = CultureInfo.GetCultureInfo("en-US");
        private static readonly CultureInfo De = CultureInfo.GetCultureInfo("de-DE");

        /// <summary>
        /// Makes a segment holding one text run.
        /// </summary>
        private static Segment Text(CultureInfo culture, string text)
        {
            var segment = new Segment(culture);
            segment.Add(text);
            return segment;
        }

        /// <summary>
        /// Builds the JSON of a translate answer: results[0].translations[0], with a proposal, an
        /// MT origin and null insights.
        /// </summary>
        private static string Translation(string source, string target)
        {
            var converter = new TransUnitToBcmConverter(new TransUnitConversionSettings { ConversionType = TransUnitConversionType.TransUnit },
                LanguageRegistryApi.Instance.CultureMetadataManager);
            var document = converter.ConvertToBcmDocumentAsync(new[] { new TranslationUnit(Text(En, source), Text(De, target)) }).Result;
            var translation = new JObject
            {
                ["translationProposal"] = new JObject { ["text"] = JsonConvert.SerializeObject(document, BcmSerializerSetup.RequiredOptOutNewtonsoftSettings) },
                ["origin"] = new JObject { ["resourceId"] = "mt-1", ["resourceType"] = "MT" },
                ["insights"] = null
            };
            return new JObject { ["results"] = new JArray(new JObject { ["translations"] = new JArray(translation) }) }.ToString();
        }

        /// <summary>
        /// The host, profile-1, is the profile id that the request's definition carries. Both the
        /// query's ProfileName and the engine answer name the profile Printers.
        /// </summary>
        private static readonly Uri ProfileUri = new Uri("languagecloud.translation.http://profile-1?SmartLookupEnabled=False&ProfileName=Printers");

        /// <summary>The fake translation service: the profile's engine, and its translation of "Load the printer".</summary>
        private static FakeServer TranslationService()
        {
            const string engine = "{\"id\":\"profile-1\",\"name\":\"Printers\",\"languages\":[{\"sourceLanguage\":\"en-US\",\"targetLanguages\":[\"de-DE\"]}]}";
            var translation = Translation("Load the printer", "Drucker laden");
            // Only the engine and translate paths get real bodies. Any other path gets an empty
            // object.
            return new FakeServer(r => new FakeServer.Answer
            {
                Body = r.Path.StartsWith("/studio-translationbff/v1/translation-engines/") ? engine
                    : r.Path.StartsWith("/studio-translationbff/v1/translation/translate") ? translation : "{}"
            });
        }

        /// <summary>The best match modules in the container, after the platform's, and the account signed in at the server.</summary>
        private static void StartModules(IContainer container, FakeServer server)
        {
            new BestMatchServiceStudioIntegrationCommonModule().Initialize(container);
            new BestMatchServiceTranslationProviderModule().Initialize(container);
            // The subscription cache, which the language cloud module (320) registers.
            container.Register(() => new Mock<ISubscriptionCache>().Object, Lifestyle.Singleton);
            // The account as the sign-in leaves it: signed in, its regional address the fake server's.
            var account = container.GetInstance<IApiContext>();
            // The global address keeps its trailing slash, while the regional one is held without
            // it.
            account.UrlGlobalApi = server.Url;
            account.UrlRegionalApi = server.Url.TrimEnd('/');
            account.AccessToken = "tok";
            // With tenant t1 selected, requests carry tenant=LC-t1.
            account.SelectedTenantId = "t1";
            account.HasAccountLoggedIn = true;
        }

        /// <summary>
        /// Looks up one unit whose target is empty, with the mask set to true, and returns the
        /// results for that unit.
        /// </summary>
        private static SearchResults LookUp(LanguagePlatform.TranslationMemoryApi.ITranslationProvider provider)
        {
            return provider.GetLanguageDirection(new LanguagePair(En, De)).SearchTranslationUnitsMasked(new SearchSettings(),
                new[] { new TranslationUnit(Text(En, "Load the printer"), new Segment(De)) }, new[] { true })[0];
        }

        [Fact]
        public void The_modules_factory_makes_the_profiles_provider_which_looks_a_segment_up_at_the_translation_service()
        {
            using (var server = TranslationService())
            {
                var container = new SimpleInjectorContainerWrapper();
                // Only the platform's minimum functionality is registered, so no plug-in manager
                // takes part here.
                new PlatformModule().MinimumAPIFunctionality(container);
                StartModules(container, server);

                // Single fails if no factory, or more than one, claims the URI.
                var factory = container.GetAllInstancesFor<ITranslationProviderFactory>().Single(f => f.SupportsTranslationProviderUri(ProfileUri));
                // No credentials or credential store are passed in; the account context set in
                // StartModules is what signs the request.
                var provider = factory.CreateTranslationProvider(ProfileUri, null, null);
                var results = LookUp(provider);

                Assert.Equal("Printers", provider.Name);
                Assert.Equal("Drucker laden", results[0].MemoryTranslationUnit.TargetSegment.ToPlain());
                // Must be a POST to the translate path for tenant LC-t1.
                var request = server.Requests.Single(r => r.Method == "POST" && r.Path.StartsWith("/studio-translationbff/v1/translation/translate?tenant=LC-t1"));
                // The scheme word's case is ignored.
                Assert.Equal("bearer tok", request.Headers["Authorization"], ignoreCase: true);
                var body = JObject.Parse(request.Body);
                // Three body fields are joined into one string so that a single assertion checks
                // them all.
                Assert.Equal("profile-1 en-US>de-DE", $"{body["definition"]["translationProfileId"]} {body["languagePair"]["source"]}>{body["languagePair"]["target"]}");
                // Only containment is checked, so the text may be wrapped in other markup.
                Assert.Contains("Load the printer", (string)body["content"]["text"][0]);
            }
        }

        [Fact]
        public void The_translation_provider_manager_finds_the_factory_the_module_registers_in_the_programs_container()
        {
            InTheProgramsContainer(server =>
            {
                // The static manager chooses the factory. The first assertion inside
                // InTheProgramsContainer showed that it was not the container's before the modules
                // were started.
                var provider = TranslationProviderManager.GetTranslationProviderFactory(ProfileUri).CreateTranslationProvider(ProfileUri, null, null);

                Assert.Equal("Drucker laden", LookUp(provider)[0].MemoryTranslationUnit.TargetSegment.ToPlain());
            });
        }

        [Fact]
        public void The_AnyTM_wrapper_answers_a_compatible_language_pair_through_the_cloud_providers_engine()
        {
            InTheProgramsContainer(server =>
            {
                // Prefixing "anytm." to the profile address gives the wrapper's address for the
                // same profile.
                var uri = new Uri("anytm." + ProfileUri.OriginalString);
                var anyTm = TranslationProviderManager.GetTranslationProviderFactory(uri).CreateTranslationProvider(uri, null, null);

                // Asked en-GB to de-DE, while the engine translates en-US to de-DE.
                var british = CultureInfo.GetCultureInfo("en-GB");
                var results = anyTm.GetLanguageDirection(new LanguagePair(british, De)).SearchTranslationUnitsMasked(new SearchSettings(),
                    new[] { new TranslationUnit(Text(british, "Load the printer"), new Segment(De)) }, new[] { true })[0];

                Assert.Equal("Drucker laden", results[0].MemoryTranslationUnit.TargetSegment.ToPlain());
                var body = JObject.Parse(server.Requests.Single(r => r.Method == "POST" && r.Path.StartsWith("/studio-translationbff/v1/translation/translate")).Body);
                // The request carries the engine's en-US, not the en-GB that was asked for.
                Assert.Equal("en-US>de-DE", $"{body["languagePair"]["source"]}>{body["languagePair"]["target"]}");
            });
        }

        /// <summary>An unsigned token of the sign-in service: the user's connection, the expiry, the e-mail.</summary>
        private static string Token()
        {
            // Base64url without padding, as JWT parts use: the padding is trimmed and + and /
            // become - and _.
            string Part(string json) => Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(json)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            return Part("{\"alg\":\"none\",\"typ\":\"JWT\"}") + "." +
                   Part("{\"https://daldavel.com/connection\":\"con-1\",\"email\":\"u@example.com\",\"exp\":" + DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeSeconds() + "}") + ".";
        }

        /// <summary>
        /// The fake cloud: the sign-in service's region, user and account (its API is the same server), the account's
        /// machine translation engine for en-US to de-DE, and its translation of "Load the printer".
        /// </summary>
        private static FakeServer MachineTranslationService()
        {
            // The server is created before Reply is set, because the region answer embeds
            // server.Url, which exists only once the server does.
            var server = new FakeServer();
            server.Reply = r => new FakeServer.Answer
            {
                Body = r.Path.StartsWith("/global/v1/regions") ? "{\"regions\":[{\"regionCode\":\"eu\",\"endpoints\":{\"apiEndpoint\":\"" + server.Url.TrimEnd('/') + "\"}}]}"
                    : r.Path.StartsWith("/global-user/v1/users/sync-user-profile") ? "{\"user\":{\"id\":\"user-1\"}}"
                    : r.Path.StartsWith("/global-user/v1/accounts") ? "{\"accounts\":[{\"accountId\":\"t1\",\"accountName\":\"Printers Ltd\",\"region\":\"eu\",\"connectionId\":\"con-1\",\"scopes\":[]}]}"
                    : r.Path.StartsWith("/studio-translationbff/v1/machine-translations") ? "[{\"id\":\"engine-1\",\"name\":\"Generic\",\"matchingSourceLanguage\":\"en-US\",\"matchingTargetLanguages\":[\"de-DE\"]}]"
                    : r.Path.StartsWith("/studio-translationbff/v1/translation-engines") ? "[]"
                    : r.Path.StartsWith("/translations/v0/translations") ? "{\"translations\":[\"Drucker laden\"]}" : "{}"
            };
            return server;
        }

        /// <summary>The modules in the container, the sign-in service pointed at the fake cloud's global address.</summary>
        private static IContainer Modules(FakeServer server)
        {
            // Unlike StartModules, nothing here signs in; only the global address is set, and the
            // regional one is found through the sign-in.
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().MinimumAPIFunctionality(container);
            new BestMatchServiceStudioIntegrationCommonModule().Initialize(container);
            new BestMatchServiceTranslationProviderModule().Initialize(container);
            // The subscription cache and notifier, which the language cloud module (320) registers.
            container.Register(() => new Mock<ISubscriptionCache>().Object, Lifestyle.Singleton);
            // The notifier is registered here in addition to the cache.
            container.Register(() => new Mock<ISubscriptionNotifier>().Object, Lifestyle.Singleton);
            container.GetInstance<IApiContext>().UrlGlobalApi = server.Url;
            return container;
        }

        /// <summary>The credential as the program's credential store keeps it: the tokens and the chosen account.</summary>
        private static string Credential() => JsonConvert.SerializeObject(new { AccessToken = Token(), IdToken = Token(), SelectedTenantId = "t1" });

        [Fact]
        public void The_machine_translation_factory_signs_in_with_the_stored_credential_and_translates_a_segment_with_the_pairs_engine()
        {
            using (var server = MachineTranslationService())
            {
                var container = Modules(server);
                var settings = new BestMatchServiceProviderSettings(new Uri("bmslanguagecloud://machinetranslation"));
                // Pairs are keyed as "source/target". The Uri is read only after this, and the
                // mapping is later read back from a provider's Uri, so the address carries it.
                settings.LanguagePairEngineMapping["en-US/de-DE"] = "engine-1";
                var uri = settings.Uri;
                var store = new Mock<ITranslationProviderCredentialStore>();
                // The store answers only for this exact address.
                store.Setup(s => s.GetCredential(uri)).Returns(new TranslationProviderCredential(Credential(), true));

                var factory = container.GetAllInstancesFor<ITranslationProviderFactory>().Single(f => f.SupportsTranslationProviderUri(uri));
                var provider = factory.CreateTranslationProvider(uri, null, store.Object);
                var results = provider.GetLanguageDirection(new LanguagePair(En, De)).SearchSegment(new SearchSettings(), Text(En, "Load the printer"));

                Assert.True(provider.StatusInfo.Available);
                // Signed in with the stored credential: the account list was read with its token.
                Assert.StartsWith("Bearer ey", server.Requests.Single(r => r.Path.StartsWith("/global-user/v1/accounts")).Headers["Authorization"], StringComparison.OrdinalIgnoreCase);
                Assert.Equal("Drucker laden", results[0].MemoryTranslationUnit.TargetSegment.ToPlain());
                var body = JObject.Parse(server.Requests.Single(r => r.Method == "POST" && r.Path.StartsWith("/translations/v0/translations")).Body);
                // The fields translationEngineId, from, to and texts[0] are joined into one string
                // and checked together.
                Assert.Equal("engine-1 en-US>de-DE Load the printer", $"{body["translationEngineId"]} {body["from"]}>{body["to"]} {body["texts"][0]}");
            }
        }

        [Fact]
        public void The_providers_user_interface_makes_the_machine_translation_provider_of_the_engine_chosen_in_its_dialog()
        {
            using (var server = MachineTranslationService())
            {
                var container = Modules(server);
                // Signs in directly with the deserialized credential before the dialog opens, and
                // checks that the sign-in succeeded.
                Assert.True(container.GetInstance<ILanguageCloudService>().EnsureLoggedIn(new LoginInformation { Credential = JsonConvert.DeserializeObject<CredentialData>(Credential()) }));
                var ui = container.GetInstance<GenericTranslationProviderWinFormsUi>();
                // The user chooses machine translation and the account's engine for the pair, and confirms.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    var dialog = System.Windows.Forms.Application.OpenForms["ResourcesConfiguration"];
                    if (dialog == null) return;
                    timer.Stop();
                    try
                    {
                        ((System.Windows.Forms.RadioButton)dialog.Controls.Find("machineTranslationOption", true)[0]).Checked = true;
                        ((System.Windows.Forms.ComboBox)dialog.Controls.Find("en-US/de-DE", true)[0]).SelectedIndex = 1;
                        ((System.Windows.Forms.Button)dialog.Controls.Find("ok", true)[0]).PerformClick();
                    }
                    catch (Exception)
                    {
                        // Not as expected: the dialog closes unconfirmed, and the test fails below.
                        dialog.Close();
                    }
                };
                timer.Start();

                // One pair is offered, and Single requires exactly one provider back.
                var provider = ui.Browse(null, new[] { new LanguagePair(En, De) }, null).Single();
                var results = provider.GetLanguageDirection(new LanguagePair(En, De)).SearchSegment(new SearchSettings(), Text(En, "Load the printer"));

                Assert.IsType<BestMatchServiceTranslationProvider>(provider);
                // The UI claims the new provider's address, and the chosen engine is read back
                // from that address.
                Assert.True(ui.SupportsTranslationProviderUri(provider.Uri));
                Assert.Equal("engine-1", new BestMatchServiceProviderSettings(provider.Uri).LanguagePairEngineMapping["en-US/de-DE"]);
                Assert.Equal("Drucker laden", results[0].MemoryTranslationUnit.TargetSegment.ToPlain());
            }
        }

        /// <summary>
        /// Runs the job with the program's plug-ins and its container as the bootstrapper starts it (the platform's module
        /// hands the container to the plug-in manager, then 249's and 248's modules), against the local translation
        /// service. The cloud machine translation plug-in's factory (292) claims every "languagecloud." address, so it
        /// answers until the container's factory, which comes first, is there. The plug-in manager's earlier container is
        /// put back after.
        /// </summary>
        private static void InTheProgramsContainer(Action<FakeServer> job)
        {
            // The plug-in manager keeps its container in a private static field, read here by
            // reflection so that it can be put back.
            var programsContainer = typeof(StudioPluginManager).GetField("Container", BindingFlags.NonPublic | BindingFlags.Static);
            var earlierContainer = programsContainer.GetValue(null);
            using (var server = TranslationService())
            {
                try
                {
                    // The plug-in registry is built from the program's binary folder, so the real
                    // plug-ins are loaded.
                    PluginManager.DefaultPluginRegistry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Garletor.Tests.Programs.Bin));
                    Assert.IsNotType<LanguageCloudTranslationProviderFactory>(TranslationProviderManager.GetTranslationProviderFactory(ProfileUri));
                    var container = new SimpleInjectorContainerWrapper();
                    // Initialize, unlike MinimumAPIFunctionality used elsewhere, hands this
                    // container to the plug-in manager.
                    new PlatformModule().Initialize(container);
                    StartModules(container, server);

                    job(server);
                }
                finally
                {
                    // Restored in finally, so a failing job still leaves the earlier container in
                    // place.
                    programsContainer.SetValue(null, earlierContainer);
                }
            }
        }
    }
}
