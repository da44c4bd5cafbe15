/*
 * Runs a termbase migration from a local file to the cloud against a FakeServer. First the real
 * LocalTermbaseReader is shown to throw a COMException for the file. Then the file goes through
 * the source provider with a mocked reader that yields ExportingTermbase. Cloud builds a signed-in
 * container whose job service runs jobs at once and whose window runs dispatched delegates inline,
 * so the whole migration finishes synchronously inside OnFinish. The cloud page is loaded from the
 * server's folder list and given a location. The recorded create and import requests are then
 * checked for the name, languages, returned id and exported terms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Telemetry;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.TranslationStudio.LanguageCloud;
using Garletor.TranslationStudio.LanguageCloud.Common.DataProviders;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.CloudTermbases.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.DataProviders;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Models;
using Microsoft.Extensions.Logging.Abstractions;
using Moq;
using Xunit;
using TB = Garletor.TranslationResourcesApi.TB;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// The termbase migration wizard (320). A termbase file opens only through the terminology program's file-based
    /// provider, over the terminology engine's COM server, whose stand-in refuses ("class not registered"): the local
    /// page's reader is refused. A termbase such a provider would give (here a plug-in's, with its export) is set up on the cloud page from
    /// the fake cloud's folders and migrated by the action's job: its definition file creates the cloud termbase and
    /// its exported entries are imported into it.
    /// </summary>
    public class TermbaseMigrationWizardTests
    {
        [Fact]
        public void A_termbase_file_is_refused_by_the_reader_and_a_provider_termbase_is_created_in_the_cloud_with_its_entries()
        {
            FakeTermbase.StartApi();
            // A fresh folder per run under the temp directory, so the fixed file name cannot clash
            // with an earlier run.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            var path = Path.Combine(folder, "Printers.sdltb");
            // The content does not matter: the COMException checked next is raised because the COM
            // class is not registered.
            File.WriteAllText(path, "termbase");
            var refused = Assert.Throws<System.Runtime.InteropServices.COMException>(() => new LocalTermbaseReader().ReadTerminologyProvider(path));
            Assert.Contains("class not registered", refused.Message);

            // The folders route lists one root named acc-1 with the termbase.add permission, so
            // the cloud page offers exactly one location. The create route returns the id tb-3 and
            // the import route reports DONE. Any other path gets 404.
            using (var server = new FakeServer(r =>
                r.Path.StartsWith("/studio-bff/v1/folders") ? new FakeServer.Answer { Body = "{\"items\":["
                    + "{\"id\":\"r\",\"name\":\"acc-1\",\"path\":[],\"permissions\":[\"termbase.add\"]}],\"itemsCount\":1}" }
                : r.Path == "/studio-translationbff/v1/terminology/termbases" ? new FakeServer.Answer { Body = "{\"termbaseId\":\"tb-3\"}" }
                : r.Path == "/studio-translationbff/v1/terminology/termbases/import" ? new FakeServer.Answer { Body = "{\"import\":{\"id\":\"i-1\",\"status\":\"DONE\"}}" }
                : new FakeServer.Answer { Status = 404, Body = "{}" }))
            {
                var jobs = new Mock<IJobService>();
                // Each scheduled job runs inside ScheduleJob itself, so its requests are done by
                // the time scheduling returns.
                jobs.Setup(j => j.ScheduleJob(It.IsAny<IJobRequest>())).Callback<IJobRequest>(r => ((AbstractJobRequest)r).Execute(Mock.Of<IJobExecutionContext>()));
                var container = Cloud(server, jobs.Object);
                var termbase = new ExportingTermbase();
                // One migration object is shared by the source provider, the operation and the
                // wizard data; it carries the added termbase from the local page to the job.
                var migration = new TermbaseMigration();

                // The local page: the file added through the page's source provider, over a reader that opens it.
                var added = new LocalTermbaseSourceProvider(migration, new LocalTermbaseProvider(Mock.Of<ILocalTermbaseReader>(r => r.ReadTerminologyProvider(path) == termbase)))
                    .GetLocalTermbases(new List<string> { path });
                // The file name without its extension becomes the termbase name on the local page.
                Assert.Equal("Printers", added.Files.Single().Name);

                // The action's migration operation, the wizard's data over it, and the cloud page filled from the cloud.
                var action = container.GetInstance(typeof(LanguageCloudModule).Assembly.GetType("Garletor.TranslationStudio.LanguageCloud.Actions.TermbaseMigrationWizardAction"));
                // ConstructMigrateJob is non-public, so it is invoked by reflection with the
                // shared migration as its only argument.
                var operation = (ITermbaseMigrationOperation)action.GetType().GetMethod("ConstructMigrateJob", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(action, new object[] { migration });
                var data = new TermbaseMigrationWizardData(NullLogger.Instance, operation, Mock.Of<IExceptionHandlingService>(), container.GetInstance<IEventAggregator>(),
                    container.GetInstance<ILanguageCloudUriHelper>(), container.GetInstance<IApiClientBuilder>(), Mock.Of<IProcessStarter>(),
                    container.GetInstance<IPath>(), container.GetInstance<IDirectory>(), migration);
                // The page's data providers use the same client builder that the container pointed
                // at the fake server.
                var page = new CloudTermbasesViewModel(data, new LCDataProvidersBuilder().Build(data.ApiClientBuilder, new CloudExceptionParser(NullLogger.Instance), Mock.Of<IMessageService>()),
                    new Garletor.TranslationStudio.LanguageCloud.Common.Entitlements(), Mock.Of<IProcessStarter>(), Mock.Of<ICloudImportSettingsDialog>(), NullLogger.Instance);
                page.LoadGridData();
                // Loading fills the rows and their locations from the folders route; it is awaited
                // synchronously so the row can be read next.
                page.LoadAsync().Wait();
                var row = page.CloudTermbases.Single();
                // Finish is refused while the row has no location, and accepted once the only
                // folder is chosen.
                Assert.False(page.Finish());
                row.LocationViewModel.SelectedLocation = row.LocationViewModel.Locations.Single();
                Assert.True(page.Finish());

                // OnFinish starts the operation; because the job service and window run work
                // inline, both requests are done when it returns.
                data.OnFinish();

                var create = server.Requests.Single(r => r.Path == "/studio-translationbff/v1/terminology/termbases");
                // The create body carries the provider's definition, so the name and each language
                // with its locale appear in it.
                Assert.Contains("Printers", create.Body);
                Assert.Contains("<language name=\"English\" locale=\"en-US\" />", create.Body);
                var import = server.Requests.Single(r => r.Path == "/studio-translationbff/v1/terminology/termbases/import");
                // The import targets the id that the create call returned, sent in a TermbaseId
                // header.
                Assert.Equal("tb-3", import.Headers["TermbaseId"]);
                // The import body holds the content that ExportingTermbase.Export wrote.
                Assert.Contains("<term>printer</term>", import.Body);
            }
        }

        /// <summary>
        /// The cloud's modules, signed in to the fake cloud, with the given job service.
        /// </summary>
        private static SimpleInjectorContainerWrapper Cloud(FakeServer server, IJobService jobs)
        {
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().MinimumAPIFunctionality(container);
            new TelemetryModule(true).MinimumAPIFunctionality(container);
            container.Register(() => new Mock<IExceptionHandlingService>().Object);
            // Registers the caller's job service, so the test decides how scheduled jobs run.
            container.Register(() => jobs);
            // The main window hands the job's results to the user interface thread; here they are handed on at once.
            var window = new Mock<IStudioWindow>();
            window.Setup(w => w.BeginInvoke(It.IsAny<Delegate>())).Callback<Delegate>(d => d.DynamicInvoke()).Returns((IAsyncResult)null);
            container.Register(() => window.Object);
            new BestMatchServiceStudioIntegrationCommonModule().Initialize(container);
            new Garletor.ProjectApi.Implementation.ProjectImplementationModule().Initialize(container);
            new LanguageCloudModule().Initialize(container);
            // The account context is set only after all modules are initialised, so client
            // builders from the container send token tok to the fake server.
            var account = container.GetInstance<IApiContext>();
            account.UrlGlobalApi = server.Url;
            account.UrlRegionalApi = server.Url.TrimEnd('/');
            account.AccessToken = "tok";
            account.HasAccountLoggedIn = true;
            return container;
        }

        /// <summary>
        /// A termbase whose provider exports its entries, as one for a termbase file would.
        /// </summary>
        private sealed class ExportingTermbase : TB.ITerminologyProvider, TB.ITerminologyExport
        {
            /// <summary>
            /// English's name and its en-US locale are what the create request is checked for.
            /// </summary>
            private static readonly TB.DefinitionLanguage English = new TB.DefinitionLanguage { Name = "English", Locale = new CultureCode("en-US") };
            private static readonly TB.DefinitionLanguage German = new TB.DefinitionLanguage { Name = "German", Locale = new CultureCode("de-DE") };
            public string Name => "Printers";
            public string Description => "printer terms";
            public string Id => "printers";
            public Uri Uri => new Uri("sdltb.file:///printers.sdltb");
            public TB.TerminologyProviderType Type => TB.TerminologyProviderType.Custom;
            public bool IsReadOnly => true;
            public bool SearchEnabled => true;
            /// <summary>
            /// No descriptive fields and two languages; the cloud termbase definition is built from
            /// this value.
            /// </summary>
            public TB.Definition Definition => new TB.Definition(new TB.DescriptiveField[0], new[] { English, German });
            public TB.FilterDefinition ActiveFilter { get; set; }
            public bool IsInitialized => true;
            public bool Initialize() => true;
            public bool Uninitialize() => true;
            public bool IsProviderUpToDate() => true;
            public IList<TB.FilterDefinition> GetFilters() => null;
            public void SetDefault(bool value) { }
            public void Dispose() { }
            public IList<TB.ILanguage> GetLanguages() => new TB.ILanguage[] { English, German };
            public TB.Entry GetEntry(int id) => null;
            public IList<TB.SearchResult> Search(string text, TB.ILanguage source, TB.ILanguage destination, int maxResultsCount, TB.SearchMode mode, bool targetRequired) => null;
            /// <summary>
            /// Writes one concept with the term printer, whatever the format; the overload below
            /// ignores its properties and delegates here.
            /// </summary>
            public void Export(TB.TerminologyExportType exportFormatType, string path) => File.WriteAllText(path, "<mtf><conceptGrp><term>printer</term></conceptGrp></mtf>");
            public void Export(TB.TerminologyExportType exportFormatType, string path, Dictionary<string, string> exportProperties) => Export(exportFormatType, path);
        }
    }
}
