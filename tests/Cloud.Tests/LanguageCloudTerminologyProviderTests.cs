/*
 * Builds the program's DI container from the platform, best-match integration and cloud
 * terminology modules, and registers mocks for services that other modules would normally provide.
 * It then sets the shared account to a signed-in tenant whose addresses are a FakeServer. The
 * factory that accepts a "languagecloud.terminology" URI creates the provider. SearchAndMarkup
 * posts a term lookup for the segment, and GetEntry resolves the hit to its entry. The server
 * answers the lookup path with one match for "printer" and every other path with an empty object.
 */
using System;
using System.Linq;
using System.Text;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguageCloud.TerminologyProvider;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Moq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// The cloud terminology provider (293), made by the factory its module registers in the program's container,
    /// over the account the sign-in service (249) leaves, which points at the fake server.
    /// </summary>
    public class LanguageCloudTerminologyProviderTests
    {
        private static readonly ILanguage En = new EntryLanguage { Name = "English", Locale = new CultureCode("en-US") };
        private static readonly ILanguage De = new EntryLanguage { Name = "German", Locale = new CultureCode("de-DE") };

        [Fact]
        public void The_modules_factory_makes_the_projects_provider_which_finds_a_segment_words_term_in_its_termbase()
        {
            // The match runs from offset 9 to 16 in "Load the printer", so the hit must report
            // start 9 and length 16 - 9 = 7.
            const string lookup = "{\"termMatches\":[{\"source\":{\"termDocument\":{\"id\":\"t7\",\"conceptId\":\"c7\",\"languageId\":\"en-US\",\"termText\":\"printer\",\"score\":100,\"termbaseId\":\"tb-1\"},\"startOffsets\":[9],\"endOffsets\":[16]},"
                + "\"translations\":[{\"id\":\"t8\",\"conceptId\":\"c7\",\"languageId\":\"de-DE\",\"termText\":\"Drucker\",\"termbaseId\":\"tb-1\"}]}]}";
            using (var server = new FakeServer(r => new FakeServer.Answer { Body = r.Path.StartsWith("/studio-translationbff/v1/term-identification/lookup-terms") ? lookup : "{}" }))
            {
                var container = new SimpleInjectorContainerWrapper();
                new PlatformModule().MinimumAPIFunctionality(container);
                new BestMatchServiceStudioIntegrationCommonModule().Initialize(container);
                new LanguageCloudTerminologyModule().Initialize(container);
                // The telemetry service, which the telemetry module (275) registers.
                container.Register(() => new Mock<ITelemetryService>().Object, Lifestyle.Singleton);
                // The project services, which project management (325) registers: no project is open.
                container.Register(() => new Mock<IProjectManagementService>().Object, Lifestyle.Singleton);
                // With the Singleton lifestyle, each interface resolves to one shared mock for the
                // whole container.
                container.Register(() => new Mock<IProjectsViewService>().Object, Lifestyle.Singleton);
                // The account as the sign-in leaves it: signed in, its addresses the fake server's.
                var account = container.GetInstance<IApiContext>();
                // Both the global and the regional address point at the fake server; only the
                // regional one has its trailing slash trimmed.
                account.UrlGlobalApi = server.Url;
                account.UrlRegionalApi = server.Url.TrimEnd('/');
                account.AccessToken = "tok";
                // Tenant t1 reappears in the lookup query as tenant=LC-t1.
                account.SelectedTenantId = "t1";
                account.HasAccountLoggedIn = true;
                // The termbase list, tb-1 under tenant t1, is JSON that is base64-encoded and then
                // URI-escaped into the termbasesV1 parameter.
                var termbases = Convert.ToBase64String(Encoding.UTF8.GetBytes("{\"termbases\":[{\"id\":\"tb-1\",\"tenant\":\"t1\"}]}"));
                var uri = new Uri("languagecloud.terminology://languagecloud/?termbasesV1=" + Uri.EscapeDataString(termbases));

                // Single fails if no registered factory, or more than one, accepts the URI.
                var factory = container.GetAllInstancesFor<ITerminologyProviderFactory>().Single(f => f.SupportsTerminologyProviderUri(uri));
                var provider = (ITerminologyMarkupProvider)factory.CreateTerminologyProvider(uri);
                var hits = provider.SearchAndMarkup("Load the printer", En, De, 10, SearchMode.Fuzzy, false);

                Assert.Equal("printer 9+7", $"{hits.Single().Text} {hits[0].StartOffset}+{hits[0].Length}");
                // Languages[1] is the German side of the entry, holding the translation Drucker
                // from the same concept as the hit.
                Assert.Equal("Drucker", provider.GetEntry(hits[0].Id).Languages[1].Terms[0].Value);
                var request = server.Requests.Single(r => r.Method == "POST" && r.Path.StartsWith("/studio-translationbff/v1/term-identification/lookup-terms?tenant=LC-t1"));
                // Compared case-insensitively, so either "Bearer" or "bearer" passes.
                Assert.Equal("bearer tok", request.Headers["Authorization"], ignoreCase: true);
                var body = JObject.Parse(request.Body);
                // The body must carry the segment text, the termbase id from the URI, and both
                // locales of the search.
                Assert.Equal("Load the printer tb-1 en-US>de-DE", $"{body["segmentText"]} {body["termbaseIds"][0]} {body["sourceLanguageId"]}>{body["targetLanguageId"]}");
            }
        }
    }
}
