/*
 * Runs the confirmation statistics parser on a translated German bilingual file. A memory holding
 * one of the file's two sentences gives one segment a match and leaves the other new. The test
 * prepares and translates the file through the automation API. It then takes the internal project
 * object of a reopened project, because the parser works on its file type. Before parsing, it
 * rewrites the matched segment's origin in the bilingual file, and it checks the totals per
 * confirmation level and the buckets per level, origin and lock state.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Garletor.TranslationStudio.Common.Files.Preview;
using Garletor.TranslationStudio.LanguageCloud.Statistics;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// The language cloud part's confirmation statistics parser (320), which the cloud project operations run on a
    /// project's bilingual file before its statistics are sent to the cloud.
    /// </summary>
    public class CloudStatisticsTests
    {
        /// <summary>
        /// Prefix of the task ids; a task name is appended, as in Tasks + "Translate".
        /// </summary>
        const string Tasks = "Garletor.ProjectApi.AutomaticTasks.";

        [Fact]
        public void AFilesSegmentsAreCountedByConfirmationLevelAndIntoTheCloudsDocumentStatisticsByOrigin()
        {
            using (var api = new ProjectApi())
            using (var cache = new LanguageObjectsCache())
            {
                var en = CultureInfo.GetCultureInfo("en-US");
                var de = CultureInfo.GetCultureInfo("de-DE");
                var memory = new TranslationProviderManager().CreateFileBasedTranslationMemory(Path.Combine(api.Folder, "main.sdltm"), null, en, de,
                    FuzzyIndexes.SourceWordBased, BuiltinRecognizers.RecognizeAll);
                var source = new Segment(en);
                source.Add("Open the cover.");
                var target = new Segment(de);
                target.Add("Öffnen Sie die Abdeckung.");
                // Only "Open the cover." goes into the memory, so the file's second sentence,
                // "Press the red button.", finds no match.
                memory.GetLanguageDirection(new LanguagePair(en, de)).AddTranslationUnit(new TranslationUnit(source, target), new ImportSettings());
                var created = new FileBasedProject(new ProjectInfo
                {
                    Name = "Cloud",
                    LocalProjectFolder = Path.Combine(api.Folder, "Cloud"),
                    SourceLanguage = ProjectApi.English,
                    TargetLanguages = new[] { ProjectApi.German }
                });
                var configuration = created.GetTranslationProviderConfiguration();
                configuration.Entries.Add(new Garletor.ProjectAutomation.Core.TranslationProviderCascadeEntry(memory.FilePath, false, true, true));
                created.UpdateTranslationProviderConfiguration(configuration);
                created.AddFiles(new[] { api.WriteFile("a.json", "{\"a\": \"Open the cover.\", \"b\": \"Press the red button.\"}") });
                // Scan, conversion and split must run first so a German target file exists for the
                // translate task.
                created.RunAutomaticTasks(created.GetSourceLanguageFiles().Select(f => f.Id),
                    new[] { Tasks + "Scan", Tasks + "Conversion", Tasks + "Split" }, "Prepare", null, null);
                var german = created.GetTargetLanguageFiles(ProjectApi.German).Single();
                Assert.Equal(Garletor.ProjectAutomation.Core.TaskStatus.Completed, created.RunAutomaticTask(new[] { german.Id }, Tasks + "Translate", null, null).Status);
                // The private field _project is read from a new project opened from the saved
                // file, so the parser gets the project's own file object. A renamed field would
                // make GetField return null and this line throw.
                var project = (IProject)typeof(FileBasedProject).GetField("_project", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(new FileBasedProject(created.FilePath));
                // The German target file is chosen by the Guid the automation API gave it.
                var file = (ITranslatableFile)project.GetProjectFiles(f => f.Guid == german.Id).Single();
                // The memory's match, as the cloud's files name it (this build's translate task writes its origin as unknown).
                File.WriteAllText(file.LocalFilePath, File.ReadAllText(file.LocalFilePath).Replace("<garletor:origin type=\"unknown\" system=\"main\"", "<garletor:origin type=\"tm\" system=\"main\""));
                // The token provider draws on the language objects cache, which the using block
                // disposes after the test.
                var parser = new ConfirmationStatisticsParser(new BilingualDocumentFactory(), new TokensProvider(cache));

                parser.ParseFileForConfirmationStatistics(file);

                var statistics = parser.StatisticsData;
                Assert.Equal(file.Guid, statistics.Guid);
                var total = statistics.TotalConfirmationStatistics;
                // Each sentence counts on its own: "Open the cover." is 1 segment of 3 words,
                // Translated; "Press the red button." is 1 segment of 4 words, Unspecified. The
                // expected text is "1/3 1/4".
                Assert.Equal("1/3 1/4", $"{total[ConfirmationLevel.Translated].Segments}/{total[ConfirmationLevel.Translated].Words} {total[ConfirmationLevel.Unspecified].Segments}/{total[ConfirmationLevel.Unspecified].Words}");
                // The joined string also fixes the order of the buckets, so the Translated bucket
                // must come before the Unspecified one.
                Assert.Equal("Translated tmExactMatch False: 1 segments, 3 words; Unspecified new False: 1 segments, 4 words",
                    string.Join("; ", statistics.DocumentStatisticsData.Select(bucket =>
                        $"{bucket.ConfirmationLevel} {bucket.TranslationOrigin} {bucket.Locked}: {bucket.Value.Segments} segments, {bucket.Value.Words} words")));
            }
        }
    }
}
