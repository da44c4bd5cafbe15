/*
 * Runs the work-in-progress report task on the single German target file of a new file-based
 * project and reads the XML report written to the project's Reports folder. The json source has
 * two strings that nothing translates, so the file's NotTranslated count is expected to be two
 * segments and five words in the translation work category.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garletor.ProjectAutomation.FileBased;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// The work-in-progress report run on a project's files through the automation API.
    /// </summary>
    public class WIPReportTests
    {
        [Fact]
        public void TheReportIsWrittenForTheFilesOfTheTask()
        {
            using (var api = new ProjectApi())
            {
                var project = new FileBasedProject(new ProjectAutomation.Core.ProjectInfo
                {
                    Name = "Progress",
                    LocalProjectFolder = Path.Combine(api.Folder, "Progress"),
                    SourceLanguage = ProjectApi.English,
                    TargetLanguages = new[] { ProjectApi.German }
                });
                // "Hello world." (2 words) and "Open the file." (3 words) give 2 segments and 5
                // words.
                var source = project.AddFiles(new[] { api.WriteFile("a.json", "{\"a\": \"Hello world.\", \"b\": \"Open the file.\"}") });
                // Split creates the German file, whose segments stay untranslated.
                project.RunAutomaticTask(source.Select(f => f.Id), "Garletor.ProjectApi.AutomaticTasks.Split", null, null);
                var german = project.GetTargetLanguageFiles(ProjectApi.German).Single();

                var task = project.RunAutomaticTask(new[] { german.Id }, "Garletor.ProjectApi.AutomaticTasks.WIPReport", null, null);

                Assert.Empty(task.Messages);
                Assert.Equal(ProjectAutomation.Core.TaskStatus.Completed, task.Status);
                // The task's one report must come from the WIPReport template.
                Assert.Equal("Garletor.ProjectApi.AutomaticTasks.WIPReport", Assert.Single(task.Reports).TaskTemplateId);
                // Single fails unless the task wrote exactly one file to the Reports folder.
                var report = XDocument.Load(Directory.GetFiles(Path.Combine(api.Folder, "Progress", "Reports")).Single());
                // The report must hold one file element with one count element for the
                // NotTranslated level.
                var untranslated = report.Descendants("file").Single().Descendants("count").Single(c => (string)c.Attribute("confirmationLevel") == "NotTranslated");
                Assert.Equal(("2", "5", "Category_Translation"), ((string)untranslated.Attribute("segments"), (string)untranslated.Attribute("words"), (string)untranslated.Attribute("workCategory")));
            }
        }
    }
}
