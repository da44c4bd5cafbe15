/*
 * Runs the translate-and-analysis automatic task on a file-based project whose cascade holds a
 * server-based memory, with a FakeServer answering every request through Answer. The test first
 * prepares the file with scan, conversion and split. It then puts the memory in the project's
 * provider cache and cascade and stores the user's credentials for the server. After the run it
 * checks the exact sequence of job requests, their authorization header, the memory id sent for
 * translation, the downloaded target text and the analysis statistics kept on the file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using ServerConnection.Tests;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// The translate-and-analyze task, run from the automation API on a project whose memory is on a memory server:
    /// the server translates and analyzes the project's file.
    /// </summary>
    public class TranslateAndAnalyzeTests
    {
        /// <summary>
        /// Prefix of the automatic task template ids; a task name is appended, as in Tasks +
        /// "Split".
        /// </summary>
        const string Tasks = "Garletor.ProjectApi.AutomaticTasks.";

        /// <summary>
        /// Maps "METHOD path" to a status and body. The ids chain: the job answer 7 is used in the
        /// translation and analysis paths, translation answer 11 in its status and download paths,
        /// analysis answer 13 in its status and result paths, so changing one id means changing the
        /// paths that use it.
        /// </summary>
        static (int, string) Answer(FakeServer.Request request)
        {
            switch (request.Method + " " + request.Path)
            {
                case "GET /api/resource-management/v1/health": return (200, "{\"Status\":\"Healthy\",\"VersionInfo\":{\"TmService\":\"3.2.0\"}}");
                case "POST /ta/api/job": return (200, "7");
                case "POST /ta/api/translation/7": return (200, "11");
                // The expected request list below has one status request per step, so both status
                // answers report the work as final at once.
                case "GET /ta/api/translation/status/11": return (200, "{\"status\":4,\"isFinal\":true}");
                case "GET /ta/api/translation/download/11": return (200, "translated by the server");
                case "POST /ta/api/analysis/7": return (200, "13");
                case "GET /ta/api/analysis/status/13": return (200, "{\"status\":2,\"isFinal\":true}");
                case "GET /ta/api/analysis/13":
                    // One document, 11, of 5 words in 2 segments, all exact memory matches and
                    // translated; the test later reads 5 total and 5 exact words.
                    return (200, "{\"statistics\":[{\"documentId\":11,\"total\":{\"words\":5,\"segments\":2,\"characters\":24},"
                        + "\"detailedDocumentStatistics\":[{\"translationOrigin\":\"tmExactMatch\",\"confirmationLevel\":\"Translated\",\"locked\":false,"
                        + "\"value\":{\"words\":5,\"segments\":2,\"characters\":24}}]}]}");
                case "DELETE /ta/api/job/7": return (200, "");
                // Any request not listed gets 404 with an empty body.
                default: return (404, "");
            }
        }

        [Fact]
        public void TheServerTranslatesAndAnalyzesTheProjectsFileWithTheProjectsServerMemory()
        {
            using (var api = new ProjectApi())
            using (var server = new FakeServer(Answer))
            {
                var serverUri = new Uri(server.Url);
                // The token a0 is what the assertion below expects in every job request's
                // Authorization header, as "GS a0"; the expiration lies an hour ahead.
                var credentials = new UserCredentials("ann", "pw", UserManagerTokenType.CustomUser) { AuthToken = "a0", ExpirationDate = DateTime.UtcNow.AddHours(1) };
                var project = new FileBasedProject(new ProjectInfo
                {
                    Name = "Server",
                    LocalProjectFolder = Path.Combine(api.Folder, "Server"),
                    SourceLanguage = ProjectApi.English,
                    TargetLanguages = new[] { ProjectApi.German }
                });
                project.AddFiles(new[] { api.WriteFile("a.json", "{\"a\": \"Open the cover.\", \"b\": \"Press the red button.\"}") });
                // The Prepare sequence must complete first so the German target file exists for
                // the task to run on.
                Assert.Equal(Garletor.ProjectAutomation.Core.TaskStatus.Completed, project.RunAutomaticTasks(project.GetSourceLanguageFiles().Select(f => f.Id),
                    new[] { Tasks + "Scan", Tasks + "Conversion", Tasks + "Split" }, "Prepare", null, null).Status);
                var memory = new ServerBasedTranslationMemory(new TranslationProviderServer(serverUri, TranslationMemoryAdminstrationClientFactory.Create(server.Url, credentials)))
                {
                    Name = "Main",
                    ParentResourceGroupPath = "/Org"
                };
                // The memory as the server's memory factory opens it (in no part yet) and the user as signed in to the server.
                var projectApiProject = (IProject)typeof(FileBasedProject).GetField("_project", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(project);
                projectApiProject.TranslationProviderCache.AddTranslationProvider(memory);
                var configuration = project.GetTranslationProviderConfiguration();
                // The cascade entry refers to the memory only by its Uri, the same Uri as the
                // provider just put in the cache.
                configuration.Entries.Add(new TranslationProviderCascadeEntry(new TranslationProviderReference(memory.Uri), false, true, true, 0));
                project.UpdateTranslationProviderConfiguration(configuration);
                // Keyed by the server's identity, so requests the task sends to the fake server
                // carry this token.
                IdentityInfoCache.Default.SetCredentials(IdentityHelpers.GetIdentityKey(serverUri), credentials, false);
                // A second instance opened from the saved project file supplies the German file's
                // id and local path.
                var german = new FileBasedProject(project.FilePath).GetTargetLanguageFiles(ProjectApi.German).Single();

                var run = project.RunAutomaticTask(new[] { german.Id }, Tasks + "TranslateAndAnalysis", null, null);

                Assert.Empty(run.Messages);
                Assert.Equal(Garletor.ProjectAutomation.Core.TaskStatus.Completed, run.Status);
                // Filtering on "/ta/" leaves out health checks, whose number isn't asserted.
                var jobRequests = server.Requests.Where(r => r.Path.StartsWith("/ta/")).ToList();
                Assert.Equal(new[] { "POST /ta/api/job", "POST /ta/api/translation/7", "GET /ta/api/translation/status/11", "GET /ta/api/translation/download/11",
                    "POST /ta/api/analysis/7", "GET /ta/api/analysis/status/13", "GET /ta/api/analysis/13", "DELETE /ta/api/job/7" }, jobRequests.Select(r => r.ToString()));
                Assert.All(jobRequests, r => Assert.Equal("GS a0", r.Headers["Authorization"]));
                // jobRequests[1] is the translation request for job 7; its body must name this
                // memory's id.
                Assert.Contains("\"translationMemories\":[{\"id\":\"" + memory.Id + "\"", jobRequests[1].Body);
                // The target file holds the download answer's body verbatim.
                Assert.Equal("translated by the server", File.ReadAllText(german.LocalFilePath));
                var statistics = projectApiProject.GetTranslatableFiles().Single(f => f.Guid == german.Id).AnalysisStatistics;
                Assert.Equal(5, statistics.Total.Words);
                // Both 5s come from the analysis answer: total words and the words of its
                // tmExactMatch entry.
                Assert.Equal(5, statistics.Exact.Words);
            }
        }
    }
}
