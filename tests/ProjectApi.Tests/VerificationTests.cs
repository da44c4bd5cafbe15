using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Garletor.Verification.QAChecker.Model;
using Garletor.Verification.QAChecker.Settings;
using Garletor.Verification.QAChecker.SettingsUI;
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

        /// <summary>
        /// A rule added through the regular expressions page's Windows Forms control (its examples menu), kept in the
        /// project's settings as the page keeps it, is run by the QA checker on each file, whose bundle inherits it.
        /// </summary>
        [Fact]
        public void ARegularExpressionRuleTakenFromTheQACheckersRulesControlIsReportedByTheVerificationTask()
        {
            using (var api = new ProjectApi())
            {
                var project = new FileBasedProject(new ProjectInfo
                {
                    Name = "Rules",
                    LocalProjectFolder = Path.Combine(api.Folder, "Rules"),
                    SourceLanguage = ProjectApi.English,
                    TargetLanguages = new[] { ProjectApi.German }
                });
                var settings = project.GetSettings();
                var regEx = new RegExSettings();
                regEx.PopulateFromSettingsBundle(settings);
                using (var rules = new RegExCheck())
                {
                    rules.CreateControl();
                    rules.CheckRegEx = true;
                    rules.SeverityRegEx = (int)QACheckerSeverity.Warning;
                    var actions = rules.Controls.Find("b_Action", true).Single().ContextMenuStrip;
                    ((ToolStripMenuItem)actions.Items["examples"]).DropDownItems["multiplespaces"].PerformClick();
                    // As the regular expressions page saves the control's values.
                    regEx.RegExRules = rules.RegExRules;
                    regEx.RegExSeverity = rules.SeverityRegEx;
                    regEx.CheckRegEx = rules.CheckRegEx;
                }
                regEx.SaveToSettingsBundle(settings);
                project.UpdateSettings(settings);

                var source = project.AddFiles(new[] { api.WriteFile("b.po", Po.Replace("Schließen Sie", "Schließen  Sie")) });
                project.RunAutomaticTask(source.Select(f => f.Id), "Garletor.ProjectApi.AutomaticTasks.Split", null, null);
                var german = project.GetTargetLanguageFiles(ProjectApi.German);

                var task = project.RunAutomaticTask(german.Select(f => f.Id), "Garletor.ProjectApi.AutomaticTasks.Verification", null, null);

                Assert.Equal(Garletor.ProjectAutomation.Core.TaskStatus.Completed, task.Status);
                var found = Assert.Single(task.Messages, m => m.Message.Contains("Multiple spaces"));
                Assert.Equal(Garletor.ProjectAutomation.Core.MessageLevel.Warning, found.Level);
            }
        }
    }
}
