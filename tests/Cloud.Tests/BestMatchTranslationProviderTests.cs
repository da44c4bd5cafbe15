using System;
using System.Globalization;
using System.Linq;
using Garletor.BestMatchService.TranslationProvider;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Core.Bcm.BcmConverters;
using Garletor.Core.Bcm.BcmConverters.Common;
using Garletor.Core.Bcm.BcmModel.Serialization;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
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
            var document = converter.ConvertToBcmDocumentAsync(new[] { new TranslationUnit(Text(En, source), Text(De, target)) }).Result;
            var translation = new JObject
            {
                ["translationProposal"] = new JObject { ["text"] = JsonConvert.SerializeObject(document, BcmSerializerSetup.RequiredOptOutNewtonsoftSettings) },
                ["origin"] = new JObject { ["resourceId"] = "mt-1", ["resourceType"] = "MT" },
                ["insights"] = null
            };
            return new JObject { ["results"] = new JArray(new JObject { ["translations"] = new JArray(translation) }) }.ToString();
        }

        [Fact]
        public void The_modules_factory_makes_the_profiles_provider_which_looks_a_segment_up_at_the_translation_service()
        {
            const string engine = "{\"id\":\"profile-1\",\"name\":\"Printers\",\"languages\":[{\"sourceLanguage\":\"en-US\",\"targetLanguages\":[\"de-DE\"]}]}";
            var translation = Translation("Load the printer", "Drucker laden");
            using (var server = new FakeServer(r => new FakeServer.Answer
                   {
                       Body = r.Path.StartsWith("/studio-translationbff/v1/translation-engines/") ? engine
                           : r.Path.StartsWith("/studio-translationbff/v1/translation/translate") ? translation : "{}"
                   }))
            {
                var container = new SimpleInjectorContainerWrapper();
                new PlatformModule().MinimumAPIFunctionality(container);
                new BestMatchServiceStudioIntegrationCommonModule().Initialize(container);
                new BestMatchServiceTranslationProviderModule().Initialize(container);
                // The subscription cache, which the language cloud module (320) registers.
                container.Register(() => new Mock<ISubscriptionCache>().Object, Lifestyle.Singleton);
                // The account as the sign-in leaves it: signed in, its regional address the fake server's.
                var account = container.GetInstance<IApiContext>();
                account.UrlGlobalApi = server.Url;
                account.UrlRegionalApi = server.Url.TrimEnd('/');
                account.AccessToken = "tok";
                account.SelectedTenantId = "t1";
                account.HasAccountLoggedIn = true;
                var uri = new Uri("languagecloud.translation.http://profile-1?SmartLookupEnabled=False&ProfileName=Printers");

                var factory = container.GetAllInstancesFor<ITranslationProviderFactory>().Single(f => f.SupportsTranslationProviderUri(uri));
                var provider = factory.CreateTranslationProvider(uri, null, null);
                var results = provider.GetLanguageDirection(new LanguagePair(En, De)).SearchTranslationUnitsMasked(new SearchSettings(),
                    new[] { new TranslationUnit(Text(En, "Load the printer"), new Segment(De)) }, new[] { true });

                Assert.Equal("Printers", provider.Name);
                Assert.Equal("Drucker laden", results[0][0].MemoryTranslationUnit.TargetSegment.ToPlain());
                var request = server.Requests.Single(r => r.Method == "POST" && r.Path.StartsWith("/studio-translationbff/v1/translation/translate?tenant=LC-t1"));
                Assert.Equal("bearer tok", request.Headers["Authorization"], ignoreCase: true);
                var body = JObject.Parse(request.Body);
                Assert.Equal("profile-1 en-US>de-DE", $"{body["definition"]["translationProfileId"]} {body["languagePair"]["source"]}>{body["languagePair"]["target"]}");
                Assert.Contains("Load the printer", (string)body["content"]["text"][0]);
            }
        }
    }
}
