/*
 * Checks that each client service composes the expected HTTP request and can read a sample reply.
 * ServiceCalls yields rows of an expected request line, a canned reply body and a call, and the
 * theory runs every row against its own fake server. The remaining facts cover paging and list
 * parameters, multipart upload and how some models serialize. Client builds every service over the
 * fake server's base URL, so each route appears in the request path just as the service forms it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.AccountUsers;
using Garletor.ApiClientSdk.AccountUsers.QueryParameters;
using Garletor.ApiClientSdk.BCMApi.Models;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.FileManagement;
using Garletor.ApiClientSdk.Pricing.Models;
using Garletor.ApiClientSdk.Pricing.QueryParameters;
using Newtonsoft.Json;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>The REST services of the client SDK parts, each pointed at a server of its own.</summary>
    public class ApiClientServiceTests
    {
        /// <summary>
        /// No handlers or resolvers are added, so each request reaches the server as the service
        /// builds it.
        /// </summary>
        private static T Client<T>(FakeServer server) where T : ClientBase => new ApiClientFactory<T>(server.Url).Build();

        public static IEnumerable<object[]> ServiceCalls()
        {
            // A row is the expected method and path with query, the body the server replies with,
            // and the call to make against that server.
            object[] Row(string expected, string reply, Func<FakeServer, Task<object>> call) => new object[] { expected, reply, call };
            // Wraps calls that return a plain Task so they fit the Task<object> shape. The true
            // result keeps the theory's null check passing.
            async Task<object> Done(Task task) { await task; return true; }

            // The $ in query keys is sent as %24. IncludeSubLocations is written as False even
            // though the parameters only set AccessQuery.
            yield return Row("GET /api/fts-service/configurations/c1/settings/json?%24IncludeSubLocations=False&%24AccessQuery=q", "[]",
                async s => await Client<Garletor.ApiClientSdk.FileTypeSettings.FileTypeSettingsService>(s).GetAllJsonSettingsFromConfigurationAsync("c1", new Garletor.ApiClientSdk.FileTypeSettings.QueryParameters.ConfigurationQueryParameters { AccessQuery = "q" }));
            // The format type goes in the query, while the configuration id is part of the path.
            yield return Row("POST /api/fts-service/configurations/c1/settings?formatType=simple", "\"s1\"",
                async s => await Client<Garletor.ApiClientSdk.FileTypeSettings.FileTypeSettingsService>(s).CreateSettingInConfigurationAsync(new Garletor.ApiClientSdk.FileTypeSettings.Models.FileTypeSettingsInput(), "c1", "simple"));
            // Top is sent as $Top, and IncludeSubLocations again appears with its False value.
            yield return Row("GET /api/fts-service/v2/configurations?%24IncludeSubLocations=False&%24Top=5", "{\"itemCount\":0,\"items\":[]}",
                async s => await Client<Garletor.ApiClientSdk.FileTypeSettings.FileProcessingConfigurationService>(s).GetAllConfigurationsAsync(new Garletor.ApiClientSdk.FileTypeSettings.QueryParameters.ConfigurationQueryParameters { Top = 5 }));
            yield return Row("GET /api/fts-service/templates/settings/json", "{}",
                async s => await Client<Garletor.ApiClientSdk.FileTypeSettings.FileTypeTemplatesService>(s).GetTemplateSettingsAsync("t1"));
            yield return Row("GET /api/fts-service/templates/settings/t1/json/default", "{}",
                async s => await Client<Garletor.ApiClientSdk.FileTypeSettings.FileTypeTemplatesService>(s).GetTemplateDefaultSettingsAsync("t1"));
            // The health and discovery calls take no arguments; the canned bodies only need to
            // parse.
            yield return Row("GET /api/fts-service/health", "\"up\"",
                async s => await Client<Garletor.ApiClientSdk.FileTypeSettings.HealthService>(s).PingServiceAsync());
            yield return Row("PUT /api/fts-service/discovery/take-offline", "{\"success\":true}",
                async s => await Client<Garletor.ApiClientSdk.FileTypeSettings.DiscoveryService>(s).MarkServiceDownInEureka());
            // The feedback and package routes have no /api prefix, since each service carries its
            // own root path.
            yield return Row("POST /feedback/v2", "{\"success\":true,\"insights\":[]}",
                async s => await Client<Garletor.ApiClientSdk.Feedback.FeedbackService>(s).PostFeedbackV2Async(new Garletor.ApiClientSdk.Feedback.Models.FeedbackRequest()));
            yield return Row("GET /package/v1/packages/exports/x1", "{}",
                async s => await Client<Garletor.ApiClientSdk.Package.PackageService>(s).GetExportTaskStatusAsync("x1"));
            // An empty reply body is enough here because the call returns no value.
            yield return Row("POST /datahub-import/v1/events", "",
                s => Done(Client<Garletor.ApiClientSdk.DataHubImport.DataHubImportService>(s).AddDataHubEvents(new Garletor.ApiClientSdk.DataHubImport.Model.BatchedEvents { OriginatingSystem = "studio" }, CancellationToken.None)));
            yield return Row("GET /gw-account-web/accounts/a1/settings", "{}",
                async s => await Client<Garletor.ApiClientSdk.Accounts.AccountsService>(s).GetAccountSettingsAsync("a1"));
            // Booleans are written with .NET casing, True and False.
            yield return Row("GET /accountusers/v1/accountusers/me?includeGroups=True", "{\"accountUserId\":\"au\",\"accountId\":\"a\",\"status\":\"ACTIVE\"}",
                async s => await Client<AccountUsersService>(s).GetActiveAccountUserAsync(true));
            // Here the id list is joined with commas into one value, encoded as %2C. The
            // languageCodes row below uses repeated keys instead.
            yield return Row("GET /bcms/bcm/documents/metadata?bcmIds=b1%2Cb2&includeContent=True&includeDependencySection=False", "[]",
                async s => await Client<Garletor.ApiClientSdk.BCMApi.BcmApi>(s).GetDocumentsMetadataAsync(new[] { "b1", "b2" }, true, false));
            yield return Row("GET /file-management/files/f1", "{}",
                async s => await Client<FileManagementService>(s).GetStoredFileAsync("f1"));
            // Only top is passed, yet showPath=False is still written, so the service sends that
            // flag even at its default.
            yield return Row("GET /group/v1/groups?top=10&showPath=False", "{}",
                async s => await Client<Garletor.ApiClientSdk.Groups.GroupService>(s).ListGroupsAsync(top: 10));
            // The null arguments add nothing to the query; only showPath=True appears.
            yield return Row("GET /projects/v3/projects/p1?showPath=True", "{}",
                async s => await Client<Garletor.ApiClientSdk.Projects.ProjectsService>(s).GetProjectAsync("p1", null, true, null, null));
            yield return Row("GET /projects/v3/projects/p1/source-files", "{}",
                async s => await Client<Garletor.ApiClientSdk.Projects.FilesService>(s).ListSourceFilesAsync("p1", null));
            // Each language code repeats the key instead of being joined with commas.
            yield return Row("GET /projects/v3/projects/p1/files?languageCodes=de-DE&languageCodes=fr-FR", "{}",
                async s => await Client<Garletor.ApiClientSdk.Projects.FilesService>(s).RetrieveProjectFilesAsync("p1", new Garletor.ApiClientSdk.Projects.QueryParameters.ProjectFilesParameters { languageCodes = new[] { "de-DE", "fr-FR" } }));
            // The settings groups are joined with commas into a single group value.
            yield return Row("GET /projects/v3/projects/p1/settings?group=files%2Canalysis&scopeType=localSettings", "{}",
                async s => await Client<Garletor.ApiClientSdk.Projects.ProjectSettingsService>(s).GetProjectSettings("p1", new[] { "files", "analysis" }, "localSettings"));
            yield return Row("GET /projects/v3/project-templates?top=5", "{}",
                async s => await Client<Garletor.ApiClientSdk.Projects.ProjectTemplatesService>(s).GetProjectTemplatesAsync(top: 5, cancellationToken: CancellationToken.None));
            // The reply holds one task type, so the listing is read with a non-empty items array.
            yield return Row("GET /projects/v3/task-types?key=a%2Cb", "{\"items\":[{\"id\":\"t\",\"scope\":\"file\"}],\"itemCount\":1}",
                async s => await Client<Garletor.ApiClientSdk.Projects.TaskTypeService>(s).GetTaskTypesAsync(new Garletor.ApiClientSdk.Projects.Models.TaskTypes.TaskTypeQueryParameters { Key = new[] { "a", "b" } }));
            yield return Row("POST /translations/v2/translate", "{}",
                async s => await Client<Garletor.ApiClientSdk.Translation.TranslationService>(s).TranslateWithProviders(new Garletor.ApiClientSdk.Translation.Model.TranslationRequest()));
            yield return Row("GET /translation-engines/v1/translation-engines/e1", "{}",
                async s => await Client<Garletor.ApiClientSdk.TranslationEngine.TranslationEngineService>(s).GetTranslationEngineDetailsAsync("e1"));
            yield return Row("GET /translation-profiles/providers", "{}",
                async s => await Client<Garletor.ApiClientSdk.TranslationProfile.TranslationProfileService>(s).TranslationProfilesProviders());
            yield return Row("GET /vendor/v1/vendors/v1", "{\"id\":\"v1\",\"name\":\"Acme\",\"description\":\"\",\"folderId\":\"f\"}",
                async s => await Client<Garletor.ApiClientSdk.Vendor.VendorService>(s).GetVendorAsync("v1"));
            yield return Row("GET /projects/v3/workflows/w1?showPath=True", "{}",
                async s => await Client<Garletor.ApiClientSdk.Workflow.WorkflowService>(s).GetWorkflowAsync("w1", true, null));
        }

        /// <summary>
        /// Each row gets a fresh server that answers with the row's reply. The result must be
        /// non-null, and the server's last request line must match the row exactly.
        /// </summary>
        [Theory]
        [MemberData(nameof(ServiceCalls))]
        public async Task Each_service_sends_its_request_and_reads_the_reply(string expected, string reply, Func<FakeServer, Task<object>> call)
        {
            using (var server = new FakeServer(reply))
            {
                Assert.NotNull(await call(server));
                Assert.Equal(expected, server.Last.ToString());
            }
        }

        [Fact]
        public async Task Quote_listing_reads_a_page_of_quotes()
        {
            // The second quote has no totalAmount, and only the first one's value is checked.
            using (var server = new FakeServer("{\"items\":[{\"id\":\"q1\",\"totalAmount\":12.5},{\"id\":\"q2\"}],\"count\":2}"))
            {
                var quotes = await Client<QuoteService>(server).GetAllQuotesAsync(new QuotesQueryParameters { Top = 2 });

                // The Top parameter is written in lower case as top.
                Assert.Equal("GET /pricing/v1/quotes?top=2", server.Last.ToString());
                Assert.Equal(new[] { "q1", "q2" }, quotes.Items.Select(q => q.Id));
                Assert.Equal(12.5, quotes.Items.First().TotalAmount);
            }
        }

        [Fact]
        public async Task Account_users_are_listed_with_query_parameters()
        {
            using (var server = new FakeServer("{\"accountUsers\":[{\"accountUserId\":\"u1\",\"accountId\":\"a\",\"status\":\"ACTIVE\",\"firstName\":\"Ann\"}]}"))
            {
                var users = await Client<AccountUsersService>(server).ListAccountUsersAsync(new AccountUserQueryParameters { AccountUserIds = new[] { "u1", "u2" } });

                // Only the start of the request line and the repeated AccountUserIds pairs are
                // checked, which leaves the order of other query values open.
                Assert.StartsWith("GET /accountusers/v1/accountusers?", server.Last.ToString());
                Assert.Contains("AccountUserIds=u1&AccountUserIds=u2", server.Last.Path);
                Assert.Equal("Ann", users.AccountUsers.Single().FirstName);
            }
        }

        [Fact]
        public async Task Stream_upload_sends_the_file_as_a_multipart_form()
        {
            // The reply lists one stored file, which the result must hold.
            using (var server = new FakeServer("{\"storedFiles\":[{}]}"))
            {
                var data = new MemoryStream(Encoding.UTF8.GetBytes("file body"));

                var stored = await Client<FileManagementService>(server).UploadFileAsync(data, "a.txt");

                // The path ends with a slash. The stream goes as a multipart part named file with
                // the given file name.
                Assert.Equal("POST /file-management/files/", server.Last.ToString());
                Assert.StartsWith("multipart/form-data", server.Last.ContentType);
                Assert.Contains("name=file; filename=a.txt", server.Last.Body);
                Assert.Contains("file body", server.Last.Body);
                Assert.Single(stored.StoredFiles);
            }
        }

        [Fact]
        public void Bcm_metadata_dates_are_written_with_milliseconds_and_z()
        {
            // Six milliseconds must be written as .006, followed by a Z suffix.
            var json = JsonConvert.SerializeObject(new BcmDocumentMetadata { Timestamp = new DateTime(2020, 1, 2, 3, 4, 5, 6, DateTimeKind.Utc) });

            Assert.Contains("\"2020-01-02T03:04:05.006Z\"", json);
        }

        [Fact]
        public void Workflow_settings_are_sent_under_their_wire_names()
        {
            // Only the scope type and one assignee type are set; errorHandling is left at its
            // default.
            var configuration = new Garletor.ApiClientSdk.Workflow.Models.WorkflowTaskConfiguration
            {
                Scope = new Garletor.ApiClientSdk.Workflow.Models.WorkflowConfigurationScope { Type = Garletor.ApiClientSdk.Workflow.Models.ScopeType.TargetLanguage },
                Assignees = new[] { new Garletor.ApiClientSdk.Workflow.Models.WorkflowTaskAssignee { Type = Garletor.ApiClientSdk.Workflow.Models.WorkflowTaskAssigneeType.AccountUser } },
            };

            var json = JsonConvert.SerializeObject(configuration);

            // Enum values are written camel-cased, and the default error handling still appears as
            // manual.
            Assert.Contains("\"type\":\"targetLanguage\"", json);
            Assert.Contains("\"type\":\"accountUser\"", json);
            Assert.Contains("\"errorHandling\":\"manual\"", json);
        }
    }
}
