using System.IO;
using System.Linq;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Garletor.Verification.QAChecker.Settings;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// The verification task run on a project's files through the automation API, with the QA checker among the
    /// verifiers the plug-ins declare.
    /// </summary>
    public class VerificationTests
    {
        const string Po = "msgid \"\"\nmsgstr \"\"\n\"Content-Type: text/plain; charset=utf-8\\n\"\n\n" +
            "msgid \"Open the file.\"\nmsgstr \"Öffnen Sie die die Datei.\"\n\nmsgid \"Close it.\"\nmsgstr \"Schließen Sie sie.\"\n";

        [Fact]
        public void TheQACheckerReportsATargetThatRepeatsAWord()
        {
            using (var api = new ProjectApi())
            {
                var project = new FileBasedProject(new ProjectInfo
                {
                    Name = "Verify",
                    LocalProjectFolder = Path.Combine(api.Folder, "Verify"),
                    SourceLanguage = ProjectApi.English,
                    TargetLanguages = new[] { ProjectApi.German }
                });
                var settings = project.GetSettings();
                var inconsistencies = new InconsistenciesSettings();
                inconsistencies.PopulateFromSettingsBundle(settings);
                inconsistencies.CheckRepeatedWords = true;
                // As a warning: an error the verifiers report fails the task's file, as any error does.
                inconsistencies.CheckRepeatedWordSeverity = (int)Garletor.Verification.QAChecker.Model.QACheckerSeverity.Warning;
                inconsistencies.SaveToSettingsBundle(settings);
                project.UpdateSettings(settings);

                var source = project.AddFiles(new[] { api.WriteFile("a.json", "{\"a\": \"Hello world.\"}"), api.WriteFile("a.po", Po) });
                project.RunAutomaticTask(source.Select(f => f.Id), "Garletor.ProjectApi.AutomaticTasks.Split", null, null);
                var german = project.GetTargetLanguageFiles(ProjectApi.German);

                var task = project.RunAutomaticTask(german.Select(f => f.Id), "Garletor.ProjectApi.AutomaticTasks.Verification", null, null);

                Assert.Equal(Garletor.ProjectAutomation.Core.TaskStatus.Completed, task.Status);
                var repeated = task.Messages.Where(m => m.Message.Contains("Repeated word in target: die")).ToList();
                Assert.Single(repeated);
                Assert.Equal(Garletor.ProjectAutomation.Core.MessageLevel.Warning, repeated[0].Level);
                Assert.Single(task.Reports);
            }
        }
    }
}
