/*
 * Runs the review round trip end to end through the automation API. A JSON file is added to a new
 * English–German project, split into target languages, pseudo-translated and exported for review
 * as a Word document. The tests then edit that document with the Open XML SDK, as a reviewer
 * would, and run the import task on it. The import finds the document only through the mapping
 * items set in the German settings, each tying the target file's id and bilingual path to the
 * edited document. Both tests share the helper that replaces a segment's target with tracked
 * changes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectAutomation.FileBased;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// The import from review run through the automation API on a bilingual file exported for review, whose review
    /// document the reviewer changed with track changes on.
    /// </summary>
    public class ImportFromReviewTests
    {
        [Fact]
        public void TheTargetTheReviewerChangedInTheReviewDocumentComesIntoTheBilingualFile()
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
                // The document path built below expects the export under this folder, in a
                // subfolder named by the target language's IsoAbbreviation, as the source name
                // with .docx added.
                var location = Path.Combine(api.Folder, "exported");
                var settings = project.GetSettings();
                settings.GetSettingsGroup<ExportForReviewTaskSettings>().Location.Value = location;
                project.UpdateSettings(settings);
                var source = project.AddFiles(new[] { api.WriteFile("a.json", "{\"a\": \"Open the cover.\", \"b\": \"Close the lid.\"}") });
                // The tasks run in this order: Split gives the project the German file fetched
                // next, and PseudoTranslate and ExportForReview then take that file by id.
                project.RunAutomaticTask(source.Select(f => f.Id), "Garletor.ProjectApi.AutomaticTasks.Split", null, null);
                var german = project.GetTargetLanguageFiles(ProjectApi.German).Single();
                project.RunAutomaticTask(new[] { german.Id }, "Garletor.ProjectApi.AutomaticTasks.PseudoTranslate", null, null);
                project.RunAutomaticTask(new[] { german.Id }, "Garletor.ProjectApi.AutomaticTasks.ExportForReview", null, null);
                var document = Path.Combine(location, ProjectApi.German.IsoAbbreviation, "a.json.docx");
                // Replaces the target of the first segment (index 0); the import is then expected
                // to bring the inserted text into the bilingual file.
                ReplaceTargetWithTrackedChanges(document, 0, "Öffnen Sie die Abdeckung.");

                var germanSettings = project.GetSettings(ProjectApi.German);
                // The mapping item is the only link from the German file to the edited document.
                // It lives in the German settings, so those settings are updated for German and
                // not in the project-wide settings.
                germanSettings.GetSettingsGroup<ImportFromReviewTaskSettings>().ExternalReviewMappingItems.Value =
                    new List<ExternalReviewMappingItem> { new ExternalReviewMappingItem { Guid = german.Id, XliffFilePath = german.LocalFilePath, ReviewFileFullPath = document } };
                project.UpdateSettings(ProjectApi.German, germanSettings);
                var task = project.RunAutomaticTask(new[] { german.Id }, "Garletor.ProjectApi.AutomaticTasks.ImportFromReview", null, null);

                Assert.Equal(ProjectAutomation.Core.TaskStatus.Completed, task.Status);
                // The bilingual path comes from a project loaded again from its project file, so
                // the check reads what the task wrote to disk.
                var bilingual = File.ReadAllText(new FileBasedProject(project.FilePath).GetTargetLanguageFiles(ProjectApi.German).Single().LocalFilePath);
                Assert.Contains("Öffnen Sie die Abdeckung.", bilingual);
            }
        }

        [Fact]
        public void ASegmentTheReviewerChangedComesInAlthoughTheSegmentBeforeLostItsEndMark()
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
                settings.GetSettingsGroup<ExportForReviewTaskSettings>().Location.Value = location;
                project.UpdateSettings(settings);
                var source = project.AddFiles(new[] { api.WriteFile("a.json", "{\"a\": \"Open the cover.\", \"b\": \"Close the lid.\"}") });
                project.RunAutomaticTask(source.Select(f => f.Id), "Garletor.ProjectApi.AutomaticTasks.Split", null, null);
                var german = project.GetTargetLanguageFiles(ProjectApi.German).Single();
                project.RunAutomaticTask(new[] { german.Id }, "Garletor.ProjectApi.AutomaticTasks.PseudoTranslate", null, null);
                project.RunAutomaticTask(new[] { german.Id }, "Garletor.ProjectApi.AutomaticTasks.ExportForReview", null, null);
                var document = Path.Combine(location, ProjectApi.German.IsoAbbreviation, "a.json.docx");
                // This time the second segment's target (index 1) is replaced.
                ReplaceTargetWithTrackedChanges(document, 1, "Schließen Sie den Deckel.");
                // The helper leaves the marks in place, so the first run starting with SEGE[ is
                // still the first segment's end mark, and it is removed here; disposing the
                // document, opened for editing, saves the change.
                using (var word = WordprocessingDocument.Open(document, true))
                {
                    word.MainDocumentPart.Document.Body.Descendants<Run>().First(run => run.InnerText.StartsWith("SEGE[")).Remove();
                }

                var germanSettings = project.GetSettings(ProjectApi.German);
                germanSettings.GetSettingsGroup<ImportFromReviewTaskSettings>().ExternalReviewMappingItems.Value =
                    new List<ExternalReviewMappingItem> { new ExternalReviewMappingItem { Guid = german.Id, XliffFilePath = german.LocalFilePath, ReviewFileFullPath = document } };
                project.UpdateSettings(ProjectApi.German, germanSettings);
                project.RunAutomaticTask(new[] { german.Id }, "Garletor.ProjectApi.AutomaticTasks.ImportFromReview", null, null);

                var bilingual = File.ReadAllText(new FileBasedProject(project.FilePath).GetTargetLanguageFiles(ProjectApi.German).Single().LocalFilePath);
                Assert.Contains("Schließen Sie den Deckel.", bilingual);
            }
        }

        /// <summary>
        /// As a reviewer does in Word with track changes on: the target of the row's segment (between its hidden segment
        /// marks) is deleted and the new text inserted.
        /// </summary>
        internal static void ReplaceTargetWithTrackedChanges(string document, int segment, string text)
        {
            using (var word = WordprocessingDocument.Open(document, true))
            {
                // ElementAt counts start marks from 0 across the whole body, and it throws
                // ArgumentOutOfRangeException when there are fewer than segment + 1 of them.
                var start = word.MainDocumentPart.Document.Body.Descendants<Run>().Where(run => run.InnerText.StartsWith("SEGS[")).ElementAt(segment);
                // ElementsAfter covers only the start mark's siblings, so the target runs must
                // share its parent. OfType skips siblings that are not runs rather than ending the
                // span. ToList collects the runs before the loop takes them out of the tree the
                // query walks.
                var targetRuns = start.ElementsAfter().OfType<Run>().TakeWhile(run => !run.InnerText.StartsWith("SEGE[")).ToList();
                var deleted = new DeletedRun { Author = "Reviewer", Id = "1" };
                foreach (var run in targetRuns)
                {
                    run.Remove();
                    // Each removed run's text goes as DeletedText into the single DeletedRun, so
                    // the old target stays in the document as a tracked deletion.
                    deleted.Append(new Run(new DeletedText(run.InnerText)));
                }
                // The deletion goes right after the start mark and the insertion right after the
                // deletion, so the new text sits before the end mark; the fixed ids 1 and 2 tell
                // the two revisions apart.
                start.InsertAfterSelf(deleted);
                deleted.InsertAfterSelf(new InsertedRun(new Run(new Text(text))) { Author = "Reviewer", Id = "2" });
            }
        }
    }
}
