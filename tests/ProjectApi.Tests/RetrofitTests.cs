/*
 * Builds a project over a JSON file and gives its German bilingual file a translation. It then
 * maps a reviewed JSON file to that bilingual file in the retrofit settings and runs the Retrofit
 * task. Afterwards the bilingual file is read as text from the project reloaded from disk and
 * checked for the reviewed sentences. The first test pseudo-translates and sets the alignment
 * minimum to 0. The second fills targets from a memory, generates the target file and edits one
 * sentence in it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectAutomation.FileBased;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// The retrofit task run on a project's bilingual file through the automation API, with the reviewed target
    /// document its settings map to the file.
    /// </summary>
    public class RetrofitTests
    {
        [Fact]
        public void TheReviewedTargetDocumentChangesTheTranslationOfTheSentencesTheReviewerChanged()
        {
            using (var api = new ProjectApi())
            {
                var project = new FileBasedProject(new ProjectAutomation.Core.ProjectInfo
                {
                    Name = "Retrofit",
                    LocalProjectFolder = Path.Combine(api.Folder, "Retrofit"),
                    SourceLanguage = ProjectApi.English,
                    TargetLanguages = new[] { ProjectApi.German }
                });
                var source = project.AddFiles(new[] { api.WriteFile("a.json", "{\"a\": \"Open the cover.\", \"b\": \"Press the green button.\"}") });
                // Split makes the German bilingual file, and the pseudo translation then fills it,
                // so Retrofit has existing targets to replace.
                project.RunAutomaticTask(source.Select(f => f.Id), "Garletor.ProjectApi.AutomaticTasks.Split", null, null);
                var german = project.GetTargetLanguageFiles(ProjectApi.German).Single();
                project.RunAutomaticTask(new[] { german.Id }, "Garletor.ProjectApi.AutomaticTasks.PseudoTranslate", null, null);
                var reviewed = api.WriteFile("reviewed.json", "{\"a\": \"Öffnen Sie die Abdeckung.\", \"b\": \"Drücken Sie die grüne Taste.\"}");
                var settings = project.GetSettings(ProjectApi.German);
                var retrofit = settings.GetSettingsGroup<RetrofitSettings>();
                // Each mapping ties the bilingual file's path and id to its reviewed document.
                retrofit.RetrofitFileMappingItems.Value = new List<RetrofitFileMappingItem> { new RetrofitFileMappingItem(german.LocalFilePath, german.Id, reviewed) };
                // A minimum quality of 0 means no alignment is rejected for low quality.
                retrofit.MinumReverseAlignmentQuality.Value = 0;
                // The changed settings take effect only after they are written back for German.
                project.UpdateSettings(ProjectApi.German, settings);

                var task = project.RunAutomaticTask(new[] { german.Id }, "Garletor.ProjectApi.AutomaticTasks.Retrofit", null, null);

                Assert.Equal(ProjectAutomation.Core.TaskStatus.Completed, task.Status);
                // Reading through a new FileBasedProject means the file path comes from the saved
                // project file.
                var bilingual = File.ReadAllText(new FileBasedProject(project.FilePath).GetTargetLanguageFiles(ProjectApi.German).Single().LocalFilePath);
                Assert.Contains("Öffnen Sie die Abdeckung.", bilingual);
                Assert.Contains("Drücken Sie die grüne Taste.", bilingual);
            }
        }

        /// <summary>
        /// The reviewed document is the generated target file, one translation changed by the reviewer and the untranslated
        /// sentences left as they were generated (in English): under the settings' own minimum alignment quality the
        /// changed translation comes into the bilingual file and the other stays.
        /// </summary>
        [Fact]
        public void TheReviewedGeneratedTargetFileChangesTheTranslationTheReviewerChangedAndKeepsTheOthers()
        {
            using (var api = new ProjectApi())
            {
                // The memory translates two of the four sentences. The other two stay in English
                // when the target file is generated.
                var memory = ContentTaskTests.Memory(api, "main", BuiltinRecognizers.RecognizeAll,
                    ("Open the cover.", "Öffnen Sie die Abdeckung."), ("The printer is out of paper.", "Der Drucker hat kein Papier mehr."));
                var project = ContentTaskTests.Project(api, new[] { (memory, false) }, ("a.json",
                    "{\"a\": \"Open the cover.\", \"b\": \"The printer is out of paper.\", \"c\": \"Press the green button.\", \"d\": \"Close the lid.\"}"));
                var german = ContentTaskTests.Prepare(project);
                // Translate fills the targets from the memory. GenerateTargetTranslation then
                // writes the German JSON that becomes the reviewed document.
                ContentTaskTests.Run(project, "Translate", german);
                ContentTaskTests.Run(project, "GenerateTargetTranslation", german);
                var generated = File.ReadAllText(new FileBasedProject(project.FilePath).GetTargetLanguageFiles(ProjectApi.German).Single().LocalFilePath);
                // Only the first translation changes, with bitte inserted.
                var reviewed = api.WriteFile("reviewed.json", generated.Replace("Öffnen Sie die", "Öffnen Sie bitte die"));
                var settings = project.GetSettings(ProjectApi.German);
                settings.GetSettingsGroup<RetrofitSettings>().RetrofitFileMappingItems.Value =
                    new List<RetrofitFileMappingItem> { new RetrofitFileMappingItem(german[0].LocalFilePath, german[0].Id, reviewed) };
                // The minimum alignment quality keeps whatever value the settings already hold.
                project.UpdateSettings(ProjectApi.German, settings);

                ContentTaskTests.Run(project, "Retrofit", german);

                var bilingual = File.ReadAllText(new FileBasedProject(project.FilePath).GetTargetLanguageFiles(ProjectApi.German).Single().LocalFilePath);
                // The angle brackets around the text show that it appears as the whole content of
                // an element in the bilingual file.
                Assert.Contains(">Öffnen Sie bitte die Abdeckung.<", bilingual);
                // The unchanged memory translation stays in the file.
                Assert.Contains(">Der Drucker hat kein Papier mehr.<", bilingual);
            }
        }
    }
}
