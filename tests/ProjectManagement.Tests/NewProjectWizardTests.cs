using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.AutomaticTasks;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationStudio.Common.Tasks;
using Xunit;
using PlatformModule = Garletor.Desktop.Platform.PlatformModule;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
    /// <summary>
    /// A new project made as the new project wizard makes it: its template page creates the project from the
    /// template the user picked, with the template's source and target languages; its files page adds the files;
    /// its final page runs the project's start task (the template's task sequence) as a job of the platform's job
    /// service.
    /// </summary>
    public class NewProjectWizardTests
    {
        const string Json = "{\"title\": \"Open the cover.\", \"hint\": \"Press the red button.\"}";
        const string Po = "msgid \"\"\nmsgstr \"\"\n\"Content-Type: text/plain; charset=utf-8\\n\"\n\nmsgid \"Close the lid.\"\nmsgstr \"\"\n";

        /// <summary>
        /// The platform as the program starts it (its studio, which the jobs report their state through, and its job
        /// service, which the program's bootstrapper publishes) with the automatic tasks, found through the plug-in
        /// registry, whose manifests the test project puts beside its assemblies.
        /// </summary>
        static NewProjectWizardTests()
        {
            PluginManifests.Copy();
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().Initialize(container);
            new AutomaticTasksModule().Initialize(container);
            StudioPluginManager.SetPluginRegistryAtAPI(container);
            GlobalServices.Context.RegisterService(container.GetInstance<IJobService>());
        }

        static IJob WaitFor(IJob job)
        {
            // The job's end is reported on the thread that started it, as on the program's window thread.
            for (int i = 0; i < 1200 && !job.IsFinished; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(job.IsFinished);
            return job;
        }

        [Fact]
        public void AProjectFromATemplateWithTwoTargetLanguagesHasItsTwoFilesConvertedAndAnalysedByTheWizardsJob()
        {
            var folder = Path.Combine(Path.GetTempPath(), "ProjectManagementTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var repository = new ApplicationRepository(null, Path.Combine(folder, "ProjectApi.xml"));
                var application = (IApplication)Activator.CreateInstance(typeof(Garletor.ProjectApi.Implementation.Application),
                    BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { repository }, null);
                var provider = application.GetProjectsProvider(new ProjectsProviderInfo { LocalDataFolder = Path.Combine(folder, "Projects"), UserId = "translator" });
                var template = provider.ImportProjectTemplate(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Prepare.sdltpl"));
                var files = new[] { ("a.json", Json), ("b.po", Po) }.Select(file =>
                {
                    var path = Path.Combine(folder, "in", file.Item1);
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllText(path, file.Item2);
                    return path;
                }).ToArray();

                // The template page: the project is made from the template, in its languages.
                var project = provider.CreateNewProject("Manual", template.LanguageDirections[0].SourceLanguage,
                    template.LanguageDirections.Select(direction => direction.TargetLanguage).ToArray(), template, Path.Combine(folder, "Manual"));
                // The files page.
                foreach (var file in files)
                {
                    project.AddTranslatableFile(file, string.Empty);
                }
                // The final page: the template's task sequence (scan, conversion, split, analysis) on the source files, run
                // by the job service.
                var task = project.CreateNewAutomaticTask(project.StartTaskTemplate, project.GetTranslatableFiles(project.SourceLanguage));
                using (var request = new ExecuteTasksJobRequest(task))
                {
                    var job = WaitFor(GlobalServices.JobService.ScheduleCompoundJob(task.Name, new IJobRequest[] { request }));

                    Assert.Null(job.Exception);
                    Assert.Equal(JobStatus.Completed, job.Status);
                }

                Assert.Empty(task.Files.Cast<TaskFile>().SelectMany(file => file.Result.Messages).Select(message => message.Message));
                Assert.Equal(TaskStatus.Completed, task.Status);
                var saved = provider.GetProject(project.Guid);
                saved.ForceReload();
                foreach (var target in new[] { new Language("de-DE"), new Language("fr-FR") })
                {
                    var translatable = saved.GetTranslatableFiles(target);
                    Assert.Equal(2, translatable.Length);
                    Assert.All(translatable, file => Assert.EndsWith(".sdlxliff", file.LocalFilePath));
                    Assert.Contains("Press the red button.", File.ReadAllText(translatable.Single(file => file.Filename.StartsWith("a.json")).LocalFilePath));
                }
                var analyses = Directory.GetFiles(Path.Combine(folder, "Manual", "Reports"), "*.xml").Select(XDocument.Load)
                    .Where(report => (string)report.Root.Attribute("name") == "analyse").ToList();
                Assert.Equal(2, analyses.Count);
                Assert.All(analyses, analysis => Assert.Equal("3", (string)analysis.Root.Element("batchTotal").Descendants("total").First().Attribute("segments")));
            }
            finally
            {
                try { Directory.Delete(folder, true); } catch (IOException) { }
            }
        }
    }

    /// <summary>
    /// Where the plug-in registry looks for plug-ins.
    /// </summary>
    static class PluginManifests
    {
        /// <summary>
        /// The file types' plug-in manifests go where the plug-in registry looks for them: beside the program's
        /// assemblies as the test runner loads them.
        /// </summary>
        public static void Copy()
        {
            var plugins = Path.Combine(Path.GetDirectoryName(typeof(Garletor.Versioning.StudioVersionService).Assembly.Location), "Plugins");
            var manifests = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins");
            Directory.CreateDirectory(plugins);
            if (!string.Equals(Path.GetFullPath(plugins), Path.GetFullPath(manifests)) && Directory.Exists(manifests))
            {
                // Once: the registry keeps the copies open.
                foreach (var manifest in Directory.GetFiles(manifests).Where(manifest => !File.Exists(Path.Combine(plugins, Path.GetFileName(manifest)))))
                {
                    File.Copy(manifest, Path.Combine(plugins, Path.GetFileName(manifest)));
                }
            }
        }
    }
}
