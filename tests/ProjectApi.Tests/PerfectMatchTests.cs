using System.IO;
using System.Linq;
using System.Reflection;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// The perfect match task, run from the automation API on a file whose previous bilingual file the project keeps:
    /// perfect match is a licensed feature, and the licence the program runs under here does not grant it.
    /// </summary>
    public class PerfectMatchTests
    {
        const string Tasks = "Garletor.ProjectApi.AutomaticTasks.";

        [Fact]
        public void ThePerfectMatchEndsWithTheLicencesRefusal()
        {
            using (var api = new ProjectApi())
            {
                var created = new FileBasedProject(new ProjectInfo
                {
                    Name = "PerfectMatch",
                    LocalProjectFolder = Path.Combine(api.Folder, "PerfectMatch"),
                    SourceLanguage = ProjectApi.English,
                    TargetLanguages = new[] { ProjectApi.German }
                });
                created.AddFiles(new[] { api.WriteFile("a.json", "{\"a\": \"Open the cover.\"}") });
                created.RunAutomaticTasks(created.GetSourceLanguageFiles().Select(f => f.Id),
                    new[] { Tasks + "Scan", Tasks + "Conversion", Tasks + "Split" }, "Prepare", null, null);
                var project = new FileBasedProject(created.FilePath);
                var german = project.GetTargetLanguageFiles(ProjectApi.German).Single();
                var previous = api.WriteFile("previous.sdlxliff", File.ReadAllText(german.LocalFilePath));
                var inner = (IProject)typeof(FileBasedProject).GetField("_project", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(project);
                var file = (ITranslatableFile)inner.GetProjectFiles(f => f.Guid == german.Id).Single();
                inner.AddBilingualReferenceFile(previous, file, ProjectApi.German, true);
                inner.Save();

                var run = project.RunAutomaticTask(new[] { german.Id }, Tasks + "PerfectMatch", null, null);

                Assert.Equal(Garletor.ProjectAutomation.Core.TaskStatus.Failed, run.Status);
                Assert.Contains(run.Messages, message => message.Message == "Perfect match error not licensed");
            }
        }
    }
}
