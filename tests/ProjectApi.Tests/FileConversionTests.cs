/*
 * Tests conversion between native files and bilingual documents. The first test splits a JSON file
 * into a German target, runs pseudo-translation, translation count and target generation on it,
 * and checks the rewritten JSON. The second converts JSON, PO and CSV files to bilingual documents
 * through the file filter manager and back to native files. On the way back it runs the Translate
 * processor, so the native output shows which paragraphs it changed.
 */
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// Files of a project converted to bilingual documents and back through the project's file type manager.
    /// </summary>
    public class FileConversionTests
    {
        /// <summary>
        /// The single message already has a translation, so Translate leaves it and the PO file is
        /// expected back unchanged.
        /// </summary>
        const string Po = "msgid \"\"\nmsgstr \"\"\n\"Content-Type: text/plain; charset=utf-8\\n\"\n\nmsgid \"Hello\"\nmsgstr \"Hallo\"\n";

        /// <summary>Gives each paragraph without a translation its source text with " (de)" after it.</summary>
        class Translate : AbstractBilingualContentProcessor
        {
            public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
            {
                // Structure paragraphs and paragraphs that already have a target are skipped; the
                // source "Hello" gets the target "Hello (de)".
                if (!paragraphUnit.IsStructure && paragraphUnit.Target.Count == 0)
                {
                    foreach (var item in paragraphUnit.Source)
                    {
                        // Each item is cloned so the source paragraph keeps its own items.
                        paragraphUnit.Target.Add((IAbstractMarkupData)item.Clone());
                    }
                    paragraphUnit.Target.Add(ItemFactory.CreateText(ItemFactory.PropertiesFactory.CreateTextProperties(" (de)")));
                }
                // The base call runs after the change, so the paragraph passes on with its new
                // target.
                base.ProcessParagraphUnit(paragraphUnit);
            }
        }

        /// <summary>
        /// Tasks that read the content of the project's files through the file type manager and write it (the
        /// pseudo-translation, the translation count) and that write it back to native files (target generation).
        /// </summary>
        [Fact]
        public void TheTargetFileIsTranslatedCountedAndGeneratedThroughItsFileType()
        {
            using (var api = new ProjectApi())
            {
                var project = new FileBasedProject(new ProjectInfo
                {
                    Name = "Tasks",
                    LocalProjectFolder = Path.Combine(api.Folder, "Tasks"),
                    SourceLanguage = ProjectApi.English,
                    TargetLanguages = new[] { ProjectApi.German }
                });
                var source = project.AddFiles(new[] { api.WriteFile("a.json", "{\"a\": \"Hello world.\"}") });
                project.RunAutomaticTask(source.Select(f => f.Id), "Garletor.ProjectApi.AutomaticTasks.Split", null, null);
                var german = new FileBasedProject(project.FilePath).GetTargetLanguageFiles(ProjectApi.German).Single();

                // The tasks run in the listed order on the same German file, and each result is
                // kept for the checks below.
                var tasks = new[] { "PseudoTranslate", "TranslationCount", "GenerateTargetTranslation" }
                    .Select(task => project.RunAutomaticTask(new[] { german.Id }, "Garletor.ProjectApi.AutomaticTasks." + task, null, null)).ToList();

                // None of the three tasks may report any message.
                Assert.Empty(tasks.SelectMany(task => task.Messages));
                Assert.All(tasks, task => Assert.Equal(Garletor.ProjectAutomation.Core.TaskStatus.Completed, task.Status));
                // Only the translation count, the second task, is expected to produce one report.
                Assert.Single(tasks[1].Reports);
                var target = File.ReadAllText(new FileBasedProject(project.FilePath).GetFile(german.Id).LocalFilePath);
                // Generation rewrote the JSON with two-space indentation. The value starts with an
                // underscore and the English text is gone, which shows the pseudo-translation
                // reached the native file.
                Assert.StartsWith("{\n  \"a\": \"_", target.Replace("\r\n", "\n"));
                Assert.DoesNotContain("Hello", target);
            }
        }

        [Fact]
        public void JsonPoAndDelimitedFilesGoToBilingualDocumentsAndBackToNativeFiles()
        {
            using (var api = new ProjectApi())
            {
                // The project comes from the opened API without a template and supplies the file
                // type configuration used below.
                var project = api.Open().CreateNewProject(api.ProjectFile("Files"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                var manager = project.FileTypeConfiguration.FilterManager;
                var output = Path.Combine(api.Folder, "out");
                // The expected JSON gets " (de)" only after the string value and keeps the number
                // 3 as written. The PO and CSV files are expected back exactly as written.
                foreach (var (name, text, translated) in new[]
                {
                    ("a.json", "{\n  \"title\": \"Hello\",\n  \"count\": 3\n}", "{\n  \"title\": \"Hello (de)\",\n  \"count\": 3\n}"),
                    ("a.po", Po, Po),
                    ("a.csv", "a,Hello\nb,World\n", "a,Hello\nb,World\n")
                })
                {
                    var native = api.WriteFile(name, text);
                    // The bilingual document is written next to the native file.
                    var bilingual = native + ".sdlxliff";
                    // Parse writes the bilingual document with German as its target language.
                    manager.GetConverterToDefaultBilingual(new[] { native }, bilingual, ProjectApi.German, null, null).Parse();

                    // The native file is written into the output folder under its original name,
                    // where the assertion reads it.
                    var toNative = manager.GetConverterToNative(bilingual, output, null);
                    toNative.AddBilingualProcessor(new Translate());
                    toNative.Parse();

                    Assert.Equal(translated, File.ReadAllText(Path.Combine(output, name)).Replace("\r\n", "\n"));
                }
            }
        }
    }
}
