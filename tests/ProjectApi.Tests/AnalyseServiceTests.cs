/*
 * Tests the analysis web service end to end. A class fixture prepares user data in a folder of the
 * test's own, builds an English-German project and a "Default" template from it, and starts the
 * server once. The tests then call its routes over HTTP and parse the JSON answers. The report
 * tests first build a project that has really been analysed, by running the preparation and
 * analysis tasks, then ask the service for CSV, HTML or clipboard reports and read the files it
 * writes. All tests of the class share one server, so a settings change posted by one test stays
 * visible to the later ones. A last test starts the built service executable as a separate process
 * and calls it the same way.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using Garletor.Community.Studio.Project.Automation.Service;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectAutomation.FileBased;
using Garletor.Tests;
using Garletor.Versioning;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// The studio's analysis web service, started once (its AutoMapper set-up is the process's) as its host starts it
    /// (<see cref="WebServer.Start"/>, at http://localhost:9832), over a user whose studio data folder (a folder of the
    /// test's own, through XDG_CONFIG_HOME) lists a projects provider with a "Default" template made from an
    /// English-German project. The host starts the project API's platform in its API mode first, through the project
    /// automation's own start (the service's licence check and the project API's tasks come from its container): the
    /// application's licence over the licence stand-in, with no subscription.
    /// </summary>
    public sealed class AnalyseService : IDisposable
    {
        /// <summary>
        /// Owns the test's folders and project files. It is disposed last, after the server has
        /// stopped.
        /// </summary>
        internal readonly ProjectApi Api = new ProjectApi();
        /// <summary>
        /// Holds the value from before the fixture changes it, so Dispose can put it back. If it
        /// was unset this is null, and setting a variable to null removes it.
        /// </summary>
        readonly string _userConfiguration = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        readonly WebServer _server = new WebServer();
        public readonly IProject Project;
        public readonly IProjectTemplate Template;

        public AnalyseService()
        {
            // Reads the static Provider property of an internal type only for the side effect of
            // initialising it; the value is thrown away. Passing true makes GetType throw if the
            // type cannot be found, instead of returning null.
            typeof(FileBasedProject).Assembly.GetType("Garletor.ProjectAutomation.FileBased.Internal.AutomationProjects", true)
                .GetProperty("Provider", BindingFlags.Static | BindingFlags.Public).GetValue(null);
            // Must come before the repository below, whose path is built from
            // VersionedPaths.UserAppDataPath after the variable is redirected.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Api.Folder, "config"));
            var repository = new ApplicationRepository(null, Path.Combine(VersionedPaths.UserAppDataPath, "ProjectApi.xml"));
            // Application's constructor that takes a repository is not public, so it is called
            // through reflection with instance and non-public binding flags.
            var application = (IApplication)Activator.CreateInstance(typeof(Application), BindingFlags.Instance | BindingFlags.NonPublic, null,
                new object[] { repository }, null);
            var provider = application.GetProjectsProvider(new ProjectsProviderInfo { LocalDataFolder = Api.DataFolder, UserId = "translator" });
            // Passing a null template makes the project from the two languages alone. It is saved
            // so that the template can be filled from it.
            Project = provider.CreateNewProject(Api.ProjectFile("Manual"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
            Project.Save();
            Template = provider.CreateNewProjectTemplate("Default", "", Path.Combine(Api.Folder, "Default.sdltpl"));
            // The template copies the project's settings and is saved. The provider is then saved
            // too, so its list of templates, with "Default" in it, is on disk when the service
            // reads it.
            Template.UpdateFromProject(Project);
            Template.Save();
            provider.Save();
            // Started last, once all the data it serves has been written.
            _server.Start();
        }

        public void Dispose()
        {
            // Teardown runs in reverse: the server stops first, then the environment variable is
            // restored, then the test folders are released.
            _server.Stop();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _userConfiguration);
            Api.Dispose();
        }
    }

    /// <summary>
    /// xUnit creates one AnalyseService for all tests in this class and passes it to each test
    /// instance's constructor. Each test instance still gets its own HttpClient, which is disposed
    /// after that test.
    /// </summary>
    public class AnalyseServiceTests : IClassFixture<AnalyseService>, IDisposable
    {
        readonly HttpClient _client = new HttpClient { BaseAddress = new Uri("http://localhost:9832/") };
        readonly ProjectApi _api;
        readonly IProject _project;
        readonly IProjectTemplate _template;

        public AnalyseServiceTests(AnalyseService service)
        {
            _api = service.Api;
            _project = service.Project;
            _template = service.Template;
        }

        public void Dispose()
        {
            _client.Dispose();
        }

        /// <summary>
        /// Blocks on the async calls through .Result. A non-success status fails the test with the
        /// response body as the message, so the server's error text shows up in the test output.
        /// </summary>
        JToken Get(string route)
        {
            var response = _client.GetAsync(route).Result;
            var body = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.IsSuccessStatusCode, body);
            return JToken.Parse(body);
        }

        [Fact]
        public void TheLanguagesAreAllTheProgramKnowsByName()
        {
            // The service returns a JSON array of languages, each with a LanguageCode and a
            // DisplayName.
            var languages = (JArray)Get("languages");

            Assert.Contains(languages, l => (string)l["LanguageCode"] == "de-DE" && !string.IsNullOrEmpty((string)l["DisplayName"]));
            var names = languages.Select(l => (string)l["DisplayName"]).ToList();
            // The names must already be in the order the default string comparer gives, which
            // follows the current culture.
            Assert.Equal(names.OrderBy(n => n).ToList(), names);
        }

        [Fact]
        public void TheProjectTemplatesAreThoseOfTheUsersProjectsProvider()
        {
            // Assert.Single also proves that the provider holds only the one template the fixture
            // made.
            var template = Assert.Single((JArray)Get("project/templates"));

            Assert.Equal("Default", (string)template["Name"]);
            // The template's Id is its Guid in its default string form.
            Assert.Equal(_template.Guid.ToString(), (string)template["Id"]);
            Assert.Equal("en-US", (string)template["SourceLanguage"]["LanguageCode"]);
            Assert.Equal("de-DE", (string)Assert.Single(template["TargetLanguages"])["LanguageCode"]);
        }

        [Fact]
        public void TheSettingsStartWithTheDefaultTemplateAndKeepWhatIsPosted()
        {
            var settings = (JObject)Get("settings");
            Assert.Equal("Default", (string)settings["ProjectTemplate"]["Name"]);
            // A fresh user starts with a line length of 55, the value the line-count test below
            // passes explicitly.
            Assert.Equal(55, (int)settings["LineCount"]);

            // The whole settings object is posted back with two values changed. The service
            // answers 204 No Content, and a later GET must return the new values. The change stays
            // on the shared server for this class's later tests.
            settings["LineCount"] = 40;
            settings["ExcludeSpaces"] = true;
            var posted = _client.PostAsync("settings", new StringContent(settings.ToString(), Encoding.UTF8, "application/json")).Result;
            Assert.Equal(HttpStatusCode.NoContent, posted.StatusCode);

            var saved = (JObject)Get("settings");
            Assert.Equal(40, (int)saved["LineCount"]);
            Assert.True((bool)saved["ExcludeSpaces"]);
        }

        [Fact]
        public void AnAnalysisIsRefusedWithoutALicenceAndMakesNoProject()
        {
            // The analyse route takes a multipart body: a JSON part named "request" and a file
            // part carrying a file name.
            var content = new MultipartFormDataContent();
            content.Add(new StringContent("{}"), "request");
            content.Add(new ByteArrayContent(Encoding.UTF8.GetBytes("Hello world.")), "file", "hello.txt");

            var response = _client.PostAsync("analyse", content).Result;

            // An analysis without a licence is answered with 405 Method Not Allowed. The body is
            // passed as the message, so an unexpected status shows the server's text.
            Assert.True(HttpStatusCode.MethodNotAllowed == response.StatusCode, response.Content.ReadAsStringAsync().Result);
            // The error message must mention an upgrade.
            Assert.Contains("upgrade", (string)JObject.Parse(response.Content.ReadAsStringAsync().Result)["ErrorMessage"]);
            // The refusal must come before any work is done: no Projects folder may appear under
            // the service's folder in the roaming application data folder.
            Assert.False(Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Drarovex Analyse", "Projects")));
        }

        [Fact]
        public void ACsvReportListsTheProjectsAnalysisByLanguagePairAndTotal()
        {
            // The report folder must exist before the call. The route writes the report there and
            // answers with a JSON array of the paths it wrote.
            var reports = Path.Combine(_api.Folder, "reports");
            Directory.CreateDirectory(reports);
            var request = new JObject
            {
                ["ProjectLocalPath"] = _project.ProjectFilePath,
                ["ReportFolderPath"] = reports,
                ["Type"] = "Csv",
                ["DisplayType"] = "Count",
                ["UnitType"] = "Word",
                ["LanguagePairs"] = new JArray()
            };

            var response = _client.PostAsync("analyse/report", new StringContent(request.ToString(), Encoding.UTF8, "application/json")).Result;
            var body = response.Content.ReadAsStringAsync().Result;

            Assert.True(response.IsSuccessStatusCode, body);
            var file = (string)Assert.Single(JArray.Parse(body));
            var lines = File.ReadAllLines(file);
            // Only the first five header columns are compared, so columns after them can change
            // without failing this test.
            Assert.Equal("LanguagePair,PerfectMatch,ContextMatch,Repetitions,100%", string.Join(",", lines[0].Split(',').Take(5)));
            Assert.StartsWith("English", lines[1]);
            Assert.StartsWith("Total,", lines[2]);
        }

        /// <summary>A project of a JSON file with one sentence of three words, analysed for German.</summary>
        FileBasedProject AnalysedProject(string name)
        {
            // All task ids share this prefix. Scan, Conversion and Split run as one "Prepare"
            // sequence on the source files, then Analysis runs on the German target files that
            // Split made.
            const string tasks = "Garletor.ProjectApi.AutomaticTasks.";
            var project = new FileBasedProject(new Garletor.ProjectAutomation.Core.ProjectInfo { Name = name, LocalProjectFolder = Path.Combine(_api.Folder, name),
                SourceLanguage = ProjectApi.English, TargetLanguages = new[] { ProjectApi.German } });
            project.AddFiles(new[] { _api.WriteFile("a.json", "{\"a\": \"Open the cover.\"}") });
            project.RunAutomaticTasks(project.GetSourceLanguageFiles().Select(f => f.Id), new[] { tasks + "Scan", tasks + "Conversion", tasks + "Split" }, "Prepare", null, null);
            // A new FileBasedProject is loaded from the saved file to list the German target files
            // that the preparation produced.
            project.RunAutomaticTask(new FileBasedProject(project.FilePath).GetTargetLanguageFiles(ProjectApi.German).Select(f => f.Id), tasks + "Analysis", null, null);
            return project;
        }

        /// <summary>
        /// An analysed project's CSV report gives the counts of its language direction, which are those of its files.
        /// </summary>
        [Fact]
        public void ACsvReportGivesTheCountsOfTheProjectsAnalysis()
        {
            // The project's only text is "Open the cover.", three words with no earlier
            // translation.
            var project = AnalysedProject("Counted");
            var reports = Path.Combine(_api.Folder, "counted");
            Directory.CreateDirectory(reports);
            var request = new JObject
            {
                ["ProjectLocalPath"] = project.FilePath,
                ["ReportFolderPath"] = reports,
                ["Type"] = "Csv",
                ["DisplayType"] = "Count",
                ["UnitType"] = "Word",
                ["LanguagePairs"] = new JArray()
            };

            var response = _client.PostAsync("analyse/report", new StringContent(request.ToString(), Encoding.UTF8, "application/json")).Result;

            var lines = File.ReadAllLines((string)Assert.Single(JArray.Parse(response.Content.ReadAsStringAsync().Result)));
            var header = lines[0].Split(',').ToList();
            // Columns are found by their header names, so their order does not matter. The two
            // data rows, the language pair and the total, must each show 3 NoMatch words, the
            // three words of the sentence.
            Assert.Equal(new[] { "3", "3" }, lines.Skip(1).Select(line => line.Split(',')[header.IndexOf("NoMatch")]));
            // The Total column must also read 3 on each row, since every word falls under NoMatch.
            Assert.All(lines.Skip(1), line => Assert.Equal("3", line.Split(',')[header.IndexOf("Total")]));
        }

        /// <summary>
        /// The line count of an analysed project rounds a part line up: the sentence's characters fill part of one
        /// line of the default 55 characters, so they take one line.
        /// </summary>
        [Fact]
        public void ThePartOfALineTheCharactersFillCountsAsALine()
        {
            // Opens a second application over the same repository file and imports the analysed
            // project into its first projects provider. This gives access to the analysis
            // statistics through the application's project model.
            var repository = new ApplicationRepository(null, Path.Combine(VersionedPaths.UserAppDataPath, "ProjectApi.xml"));
            var application = (IApplication)Activator.CreateInstance(typeof(Application), BindingFlags.Instance | BindingFlags.NonPublic, null,
                new object[] { repository }, null);
            var project = application.GetProjectsProvider(application.AllProjectsProviders.First()).ImportProject(AnalysedProject("Lined").FilePath);
            // Takes the one language direction with a valid target language, German, and skips any
            // direction whose target is null or invalid.
            var german = project.LanguageDirections.Single(direction => !Garletor.Core.Globalization.Language.IsNullOrInvalid(direction.TargetLanguage));
            var result = new Garletor.Community.Studio.Project.Automation.Service.Models.Analyse.AnalysisResult();

            // The line length of 55 is passed directly, so the LineCount posted by the settings
            // test cannot change this result. "Open the cover." has fewer than 55 characters,
            // counting spaces or not, so the part line rounds up to 1.
            new Garletor.Community.Studio.Project.Automation.Service.Services.Analyse.LineAnalysisStatisticService().AddAnalysisStatistic(result,
                project.GetAnalysisStatistics(german), new Garletor.Community.Studio.Project.Automation.Service.Models.LanguagePair { DisplayName = "German" }, 55, 0);

            Assert.Equal("1", Assert.Single(result.Line.Number).Total);
        }

        /// <summary>
        /// An analysed project's HTML report, one a language pair asked for, is the analysis report through the analysis task's
        /// stylesheet: the project, the language, a table for the file and one for the total.
        /// </summary>
        [Fact]
        public void AnHtmlReportShowsTheAnalysisOfTheLanguagePairAskedFor()
        {
            var project = AnalysedProject("Analysed");
            var reports = Path.Combine(_api.Folder, "html");
            Directory.CreateDirectory(reports);
            var request = new JObject
            {
                ["ProjectLocalPath"] = project.FilePath,
                ["ReportFolderPath"] = reports,
                ["Type"] = "Html",
                ["DisplayType"] = "Count",
                ["UnitType"] = "Word",
                ["LanguagePairs"] = JArray.Parse("[{ Source: { LanguageCode: 'en-US' }, Target: { LanguageCode: 'de-DE' } }]")
            };

            var response = _client.PostAsync("analyse/report", new StringContent(request.ToString(), Encoding.UTF8, "application/json")).Result;
            var body = response.Content.ReadAsStringAsync().Result;

            Assert.True(response.IsSuccessStatusCode, body);
            var file = (string)Assert.Single(JArray.Parse(body));
            Assert.Equal("generatedReport.en-US.de-DE.html", Path.GetFileName(file));
            var html = File.ReadAllText(file);
            Assert.Contains("<td>Analysed</td>", html);
            Assert.Contains("German", html);
            Assert.Contains("a.json", html);
            Assert.Contains("<h2>Total</h2>", html);
            // The New row must show 1 and then 3, which match the project's one sentence of three
            // words. The \s* allows any whitespace between the cells.
            Assert.Matches(@"<td>New</td>\s*<td>1</td>\s*<td>3</td>", html);
        }

        /// <summary>
        /// A clipboard report of an analysed project is the CF_HTML text of its table, written in the service's
        /// temporary reports folder.
        /// </summary>
        [Fact]
        public void AClipboardReportIsTheTableOfTheProjectsAnalysisAsClipboardHtml()
        {
            var project = AnalysedProject("Copied");
            var request = new JObject
            {
                ["ProjectLocalPath"] = project.FilePath,
                ["ReportFolderPath"] = Path.Combine(_api.Folder, "clipboard"),
                ["Type"] = "Clipboard",
                ["DisplayType"] = "Count",
                ["UnitType"] = "Word",
                ["LanguagePairs"] = new JArray()
            };

            var response = _client.PostAsync("analyse/report", new StringContent(request.ToString(), Encoding.UTF8, "application/json")).Result;
            var body = response.Content.ReadAsStringAsync().Result;

            Assert.True(response.IsSuccessStatusCode, body);
            var text = File.ReadAllText((string)Assert.Single(JArray.Parse(body)));
            // CF_HTML text begins with a "Version:" header line. The table inside it must have a
            // NoMatch column header.
            Assert.StartsWith("Version:0.9", text);
            Assert.Contains("<th>NoMatch</th>", text);
        }
    }

    /// <summary>
    /// The service's program, started as the README says, for a new user (a user data folder of the test's own): it
    /// answers its routes until it is stopped.
    /// </summary>
    public class AnalyseServiceProgramTests
    {
        [Fact]
        public void TheServiceProgramAnswersItsRoutesUntilItIsStopped()
        {
            using (var api = new ProjectApi())
            {
                // Runs the built executable under mono from the bin folder. Output is redirected
                // so the test can read the line announcing the address.
                var info = new ProcessStartInfo("mono", "Garletor.Community.Studio.Project.Automation.Service.exe")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    WorkingDirectory = Programs.Bin
                };
                // Set only in the child's environment, so this test process's own XDG_CONFIG_HOME
                // is left untouched.
                info.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(api.Folder, "config");
                using (var program = Process.Start(info))
                using (var client = new HttpClient { BaseAddress = new Uri("http://localhost:9832/") })
                {
                    try
                    {
                        // ReadLine blocks until the program writes its first line, so the HTTP
                        // call below is made only after the program has announced its address.
                        Assert.Contains("http://localhost:9832", program.StandardOutput.ReadLine());
                        var languages = JArray.Parse(client.GetStringAsync("languages").Result);

                        Assert.Contains(languages, l => (string)l["LanguageCode"] == "de-DE");
                        // The program must still be running after answering the request.
                        Assert.False(program.HasExited);
                    }
                    finally
                    {
                        // Kill and WaitForExit sit in finally, so the process ends even when an
                        // assertion above fails.
                        program.Kill();
                        program.WaitForExit();
                    }
                }
            }
        }
    }
}
