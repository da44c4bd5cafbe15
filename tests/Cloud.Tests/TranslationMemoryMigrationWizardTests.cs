/*
 * Runs the translation memory migration wizard from end to end against a fake cloud. It builds a
 * real file-based memory holding one translation unit and adds it through the local page's source
 * provider. It then loads the cloud page from the fake server's folders, field templates and
 * rules, picks them, and runs the finish job. Jobs run synchronously through a mocked job service,
 * so the create and import requests can be checked once OnFinish returns. The Cloud helper builds
 * the DI container and points its API context at the fake server.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Telemetry;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.UI.FlagsControls;
using Garletor.Platform.UI.FlagsControls.SelectAware;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationStudio.LanguageCloud;
using Garletor.TranslationStudio.LanguageCloud.Common.DataProviders;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudMigrationPage.Helpers;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudMigrationPage.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.DataProviders;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Telemetry;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// The translation memory migration wizard (320): a local file-based memory added on the local page, its cloud
    /// memory set up on the cloud page from the fake cloud's folders, field templates and rules, and the finish job
    /// creating the memory in the cloud and importing the memory's file into it.
    /// </summary>
    public class TranslationMemoryMigrationWizardTests
    {
        [Fact]
        public void A_local_memory_is_created_in_the_cloud_with_the_picked_resources_and_its_file_imported_into_it()
        {
            // A fresh folder named by a GUID keeps each run's .sdltm file apart from any earlier
            // run.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            var path = Path.Combine(folder, "manuals.sdltm");
            // The memory's name, "printer manuals", later becomes the cloud memory's description.
            // The cloud name comes from the file name.
            var memory = new FileBasedTranslationMemory(path, "printer manuals", CultureInfo.GetCultureInfo("en-US"), CultureInfo.GetCultureInfo("de-DE"),
                FuzzyIndexes.SourceWordBased, BuiltinRecognizers.RecognizeAll);
            var source = new Segment(CultureInfo.GetCultureInfo("en-US"));
            source.Add("Open the cover.");
            var target = new Segment(CultureInfo.GetCultureInfo("de-DE"));
            target.Add("Öffnen Sie die Abdeckung.");
            // One unit is added, so the source provider reports a count of 1 and the import
            // carries real content.
            memory.LanguageDirection.AddTranslationUnit(new TranslationUnit(source, target), new ImportSettings());

            // The fake cloud routes requests by path. Folders return root "r" and child "a", and
            // only "a" grants translation-memory.add. Field templates exist at "r" and "a", and
            // rules only at "a". Creating a memory returns the plain-text id "tm-7", and the
            // import returns "{}". Any other path gets a 404.
            using (var server = new FakeServer(r =>
                r.Path.StartsWith("/studio-bff/v1/folders") ? new FakeServer.Answer { Body = "{\"items\":["
                    + "{\"id\":\"r\",\"name\":\"acc-1\",\"path\":[],\"permissions\":[]},"
                    + "{\"id\":\"a\",\"name\":\"Acme\",\"path\":[{\"id\":\"r\",\"name\":\"acc-1\"}],\"location\":\"r\",\"permissions\":[\"translation-memory.add\"]}],\"itemsCount\":2}" }
                : r.Path.StartsWith("/studio-translationbff/v1/field-templates") ? new FakeServer.Answer { Body = "{\"tmFieldTemplateRequests\":["
                    + "{\"fieldTemplateId\":\"ft-r\",\"name\":\"Root fields\",\"location\":\"r\"},{\"fieldTemplateId\":\"ft-a\",\"name\":\"Acme fields\",\"location\":\"a\"}]}" }
                : r.Path.StartsWith("/studio-translationbff/v1/language-resource-templates") ? new FakeServer.Answer { Body = "{\"languageProcessingCollection\":["
                    + "{\"languageResourceTemplateId\":\"lr-a\",\"name\":\"Acme rules\",\"location\":\"a\"}]}" }
                : r.Path == "/studio-translationbff/v1/translation-memories" ? new FakeServer.Answer { Body = "tm-7", ContentType = "text/plain" }
                : r.Path == "/studio-translationbff/v1/translation-memories/import" ? new FakeServer.Answer { Body = "{}" }
                : new FakeServer.Answer { Status = 404, Body = "{}" }))
            {
                var container = Cloud(server);
                var apiClientBuilder = container.GetInstance<IApiClientBuilder>();
                var uriHelper = container.GetInstance<ILanguageCloudUriHelper>();
                // The program's job service runs the job in the background; here it runs as it is scheduled.
                var jobs = new Mock<IJobService>();
                // The cast means a scheduled request must derive from AbstractJobRequest, or the
                // callback throws. Execution runs on the caller's thread, so the requests exist
                // when ScheduleJob returns.
                jobs.Setup(j => j.ScheduleJob(It.IsAny<IJobRequest>())).Callback<IJobRequest>(r => ((AbstractJobRequest)r).Execute(Mock.Of<IJobExecutionContext>()));
                var data = new TranslationMemoryMigrationWizardData(NullLogger.Instance, jobs.Object, Mock.Of<IExceptionHandlingService>(),
                    container.GetInstance<IEventAggregator>(), new TranslationMemoriesMigrationTelemetryService(container.GetInstance<ITelemetryService>()),
                    apiClientBuilder, Mock.Of<IProcessStarter>(), Mock.Of<IPath>(), Mock.Of<IDirectory>(), uriHelper, container.GetInstance<INotificationShower>());

                // The local page: the memory's file added through the page's source provider.
                var added = new FileBasedTmSourceProvider(data.TranslationMemoryMigration, new TmxFileBasedTmProvider(new TranslationMemoryMigrationManager()),
                    new DrarovexFileBasedTmProvider()).GetFileBasedTms(new List<string> { path }).Result;
                // This reads the result synchronously with .Result. The file holds the single unit
                // added above.
                Assert.Equal(1, added.Files.Single().TranslationUnits);

                // The cloud page: its rows made from the local memories, its lists loaded from the cloud, the picks made.
                var bff = apiClientBuilder.BuildDefault<ITranslationBFFService, TranslationBFFService>();
                // The permission list given here matches the permission that only folder "a"
                // grants.
                var page = new CloudTranslationMemoriesViewModel(data,
                    new CloudTranslationMemoryCreator(new Garletor.TranslationStudio.LanguageCloud.Common.Entitlements(), uriHelper, Mock.Of<IProcessStarter>(), new SelectableSupportedFlagsList(new RecentlyUsedLanguages(""))),
                    new LCDataProvidersBuilder().Build(apiClientBuilder, new CloudExceptionParser(NullLogger.Instance), Mock.Of<IMessageService>()),
                    new FieldTemplatesProvider(bff), new LanguageProcessingRulesProvider(bff), new List<string> { "translation-memory.add" },
                    NullLogger<CloudTranslationMemoriesViewModel>.Instance);
                // LoadGridData is non-public, so reflection calls it to build one row per local
                // memory before the cloud lists are loaded.
                typeof(CloudTranslationMemoriesViewModel).GetMethod("LoadGridData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, null);
                page.LoadAsync().Wait();
                var row = page.CloudTranslationMemories.Single();
                // The row takes its name from the file name without its extension, "manuals", not
                // from the memory's own name.
                Assert.Equal("manuals", row.Name);
                // The locations form a tree with one root. Folder "a" is found among the root and
                // its descendants.
                row.LocationViewModel.SelectedLocation = row.LocationViewModel.Locations.Single().GetNodeAndDescendants().Single(l => l.Id == "a");
                // After location "a" is picked, only the template stored at "a" is offered. The
                // one at "r" is left out.
                Assert.Equal(new[] { "Acme fields" }, row.FieldTemplateViewModel.FieldTemplates.Select(t => t.Name));
                row.FieldTemplateViewModel.SelectedFieldTemplate = row.FieldTemplateViewModel.FieldTemplates.Single();
                row.RulesViewModel.SelectedLanguageProcessingRule = row.RulesViewModel.LanguageProcessingRules.Single();
                // Finish returns true once every row has a location, field template and rule set.
                Assert.True(page.Finish());

                // OnFinish schedules the migration job, which the mocked service runs at once: it
                // creates the memory, then imports the file.
                data.OnFinish();

                var create = server.Requests.Single(r => r.Path == "/studio-translationbff/v1/translation-memories");
                Assert.Contains("\"name\":\"manuals\"", create.Body);
                Assert.Contains("\"description\":\"printer manuals\"", create.Body);
                Assert.Contains("\"location\":\"a\"", create.Body);
                Assert.Contains("\"fieldTemplateId\":\"ft-a\"", create.Body);
                Assert.Contains("\"languageResourceTemplateId\":\"lr-a\"", create.Body);
                // The languages are sent in lower case, "en-us" and "de-de", though the memory was
                // made with "en-US" and "de-DE".
                Assert.Contains("\"source\":\"en-us\",\"target\":\"de-de\"", create.Body);
                var import = server.Requests.Single(r => r.Path == "/studio-translationbff/v1/translation-memories/import");
                // The import uses the id returned by the create call, so the create request must
                // come first.
                Assert.Contains("\"tmId\":\"tm-7\"", import.Body);
                Assert.Contains("\"fileName\":\"manuals.sdltm\"", import.Body);
                // "SQLite format 3" is the header of an SQLite database file, so the import body
                // carries the raw .sdltm bytes.
                Assert.Contains("SQLite format 3", import.Body);
            }
        }

        /// <summary>
        /// The cloud's modules, signed in to the fake cloud.
        /// </summary>
        private static SimpleInjectorContainerWrapper Cloud(FakeServer server)
        {
            // Builds the container from the platform, telemetry, best-match, project and cloud
            // modules, then signs it in to the fake server.
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().MinimumAPIFunctionality(container);
            new TelemetryModule(true).MinimumAPIFunctionality(container);
            // A mocked exception handling service is registered, so faults are not passed to the
            // real handler.
            container.Register(() => new Mock<IExceptionHandlingService>().Object);
            new BestMatchServiceStudioIntegrationCommonModule().Initialize(container);
            new Garletor.ProjectApi.Implementation.ProjectImplementationModule().Initialize(container);
            new LanguageCloudModule().Initialize(container);
            var account = container.GetInstance<IApiContext>();
            account.UrlGlobalApi = server.Url;
            // The regional URL has its trailing slash trimmed, and the global URL keeps its own.
            account.UrlRegionalApi = server.Url.TrimEnd('/');
            account.AccessToken = "tok";
            account.HasAccountLoggedIn = true;
            return container;
        }
    }
}
