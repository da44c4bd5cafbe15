/*
 * Checks where and under what name the review export writes its Word document. The test sets the
 * export location and a file-name prefix, adds a JSON file, splits it into a German target and
 * pseudo-translates that target. It then runs the export and opens the resulting .docx with the
 * Open XML SDK. The expected path is the location, then a folder named by the target language
 * code, then the prefix, the original file name and ".docx".
 */
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectAutomation.FileBased;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// The export for review task run on a project's bilingual file through the automation API.
    /// </summary>
    public class ExportForReviewTests
    {
        [Fact]
        public void ABilingualFileIsExportedToAReviewDocumentInTheLanguageFolderOfTheGivenLocation()
        {
            using (var api = new ProjectApi())
            {
                var project = new FileBasedProject(new ProjectAutomation.Core.ProjectInfo
                {
                    Name = "Review",
                    LocalProjectFolder = Path.Combine(api.Folder, "Review"),
                    SourceLanguage = ProjectApi.English,
                    TargetLanguages = new[] { ProjectApi.German }
                });
                var location = Path.Combine(api.Folder, "exported");
                var settings = project.GetSettings();
                // Changes to the group's values on this bundle take effect for the project only
                // through the UpdateSettings call that follows.
                var review = settings.GetSettingsGroup<ExportForReviewTaskSettings>();
                review.Location.Value = location;
                review.FileNamePrefix.Value = "Rev_";
                project.UpdateSettings(settings);

                var source = project.AddFiles(new[] { api.WriteFile("a.json", "{\"a\": \"Hello world.\"}") });
                // Splitting creates the German target file that the export runs on.
                project.RunAutomaticTask(source.Select(f => f.Id), "Garletor.ProjectApi.AutomaticTasks.Split", null, null);
                var german = project.GetTargetLanguageFiles(ProjectApi.German).Single();
                // The status of this step is not asserted; only the export's result is checked
                // below.
                project.RunAutomaticTask(new[] { german.Id }, "Garletor.ProjectApi.AutomaticTasks.PseudoTranslate", null, null);

                var task = project.RunAutomaticTask(new[] { german.Id }, "Garletor.ProjectApi.AutomaticTasks.ExportForReview", null, null);

                Assert.Equal(ProjectAutomation.Core.TaskStatus.Completed, task.Status);
                // With the values set above this is exported/de-DE/Rev_a.json.docx under the test
                // folder.
                var document = Path.Combine(location, ProjectApi.German.IsoAbbreviation, "Rev_a.json.docx");
                // Opened read-only; the using block closes the package before the test folder is
                // removed.
                using (var word = WordprocessingDocument.Open(document, false))
                {
                    var text = word.MainDocumentPart.Document.Body.InnerText;
                    // The check looks only for the source sentence anywhere in the body text.
                    Assert.Contains("Hello world.", text);
                }
            }
        }
    }
}
