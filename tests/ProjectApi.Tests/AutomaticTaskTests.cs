/*
 * Runs the automatic tasks on file-based projects in temporary folders and checks what they
 * produce. The runs cover Split's target files, a two-task sequence, and the refusal of unknown
 * tasks and file ids. The statistics and feedback processors are fed document items built in
 * memory. Each project test makes and disposes its own ProjectApi, so no project state crosses
 * between tests. The last two tests need no project at all.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.ProjectApi.Implementation.Statistics;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// Automatic tasks run from the automation API through the project API's task runner, with the
    /// tasks of the automatic tasks plug-in.
    /// </summary>
    public class AutomaticTaskTests
    {
        const string Split = "Garletor.ProjectApi.AutomaticTasks.Split";
        const string SegmentLock = "Garletor.ProjectApi.AutomaticTasks.SegmentLock";

        /// <summary>
        /// Every project has two target languages, German and French, so Split on one source file
        /// yields two target files.
        /// </summary>
        static FileBasedProject NewProject(ProjectApi api, string name) => new FileBasedProject(new ProjectInfo
        {
            Name = name,
            LocalProjectFolder = Path.Combine(api.Folder, name),
            SourceLanguage = ProjectApi.English,
            TargetLanguages = new[] { ProjectApi.German, new Garletor.Core.Globalization.Language("fr-FR") }
        });

        [Fact]
        public void SplitMakesTheTargetLanguageFilesAndHandsThemOn()
        {
            using (var api = new ProjectApi())
            {
                var project = NewProject(api, "Split");
                var source = project.AddFiles(new[] { api.WriteFile("readme.txt", "Read me") });
                var statuses = new List<Garletor.ProjectAutomation.Core.TaskStatus>();

                // The handler records each status change the task reports, in order.
                var task = project.RunAutomaticTask(source.Select(f => f.Id), Split, (s, e) => statuses.Add(e.Status), null);

                Assert.Equal(Garletor.ProjectAutomation.Core.TaskStatus.Completed, task.Status);
                // For this one-file run only Started and Completed are reported, in that order.
                Assert.Equal(new[] { Garletor.ProjectAutomation.Core.TaskStatus.Started, Garletor.ProjectAutomation.Core.TaskStatus.Completed }, statuses.ToArray());
                // The project is reloaded from its file to read the German target file. The file
                // must be a copy of the source text and point back at its source through
                // SourceFileId.
                var german = new FileBasedProject(project.FilePath).GetTargetLanguageFiles(ProjectApi.German).Single();
                Assert.Equal("Read me", File.ReadAllText(german.LocalFilePath));
                Assert.Equal(source[0].Id, german.SourceFileId);
                // Two output files, one per target language; the German one must be among them.
                Assert.Equal(2, task.OutputFiles.Length);
                Assert.Contains(german.Id, task.OutputFiles.Select(f => f.ProjectFileId));
            }
        }

        [Fact]
        public void TasksRunInSequenceOnTheFilesTheStepBeforeHandedOn()
        {
            using (var api = new ProjectApi())
            {
                var project = NewProject(api, "Sequence");
                var source = project.AddFiles(new[] { api.WriteFile("readme.txt", "Read me") });

                var sequence = project.RunAutomaticTasks(source.Select(f => f.Id), new[] { Split, SegmentLock }, "Prepare", null, null);

                Assert.Equal(Garletor.ProjectAutomation.Core.TaskStatus.Completed, sequence.Status);
                // The sequence holds a single sub-task that carries both task template ids, in the
                // order given.
                var task = sequence.SubTasks.Single();
                Assert.Equal(new[] { Split, SegmentLock }, task.TaskTemplateIds);
                // Split passes on the target files only; the source file was its input alone.
                Assert.Equal(3, task.Files.Length);
            }
        }

        [Fact]
        public void WrongTasksAndFilesAreRefused()
        {
            using (var api = new ProjectApi())
            {
                var project = NewProject(api, "Faults");
                var source = project.AddFiles(new[] { api.WriteFile("readme.txt", "Read me") });
                // An unknown task id and an unknown file id each throw ProjectAutomationException.
                Assert.Throws<ProjectAutomationException>(() => project.RunAutomaticTask(source.Select(f => f.Id), "No.Such.Task", null, null));
                Assert.Throws<ProjectAutomationException>(() => project.RunAutomaticTask(new[] { Guid.NewGuid() }, Split, null, null));
            }
        }

        [Fact]
        public void TheTranslationCountCountsEachSourceSegmentAtTheConfirmationLevelOfItsTranslation()
        {
            using (var api = new ProjectApi())
            {
                var project = api.Open().CreateNewProject(api.ProjectFile("Count"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                var file = project.AddTranslatableFile(api.WriteFile("a.txt", "x"), "");
                // The en-US tokenizer with all built-in recognizers does the word counting. "Read
                // the manual." counts as 3 words. "Then sign." (2) and "Done." (1) together give
                // the Draft level 3 words over 2 segments.
                var tokenizer = new Tokenizer(TokenizerSetupFactory.Create(new CultureCode("en-US"), BuiltinRecognizers.RecognizeAll));
                var processor = new ConfirmationStatisticsProcessor(file, tokenizer);
                var items = new DocumentItemFactory();
                var unit = items.CreateParagraphUnit(LockTypeFlags.Unlocked);
                foreach (var (text, level) in new[] { ("Read the manual.", ConfirmationLevel.Translated), ("Then sign.", ConfirmationLevel.Draft), ("Done.", ConfirmationLevel.Draft) })
                {
                    var properties = items.CreateSegmentPairProperties();
                    // Each segment's id is its own text, which keeps the three ids distinct within
                    // the paragraph.
                    properties.Id = new SegmentId(text);
                    properties.ConfirmationLevel = level;
                    var segment = items.CreateSegment(properties);
                    segment.Add(items.CreateText(items.PropertiesFactory.CreateTextProperties(text)));
                    unit.Source.Add(segment);
                }

                // All three segments are in the source of a single paragraph unit, which is
                // processed in one call.
                processor.ProcessParagraphUnit(unit);

                var counts = processor.TotalConfirmationStatistics;
                Assert.Equal(1, counts[ConfirmationLevel.Translated].Segments);
                Assert.Equal(3, counts[ConfirmationLevel.Translated].Words);
                Assert.Equal(2, counts[ConfirmationLevel.Draft].Segments);
                Assert.Equal(3, counts[ConfirmationLevel.Draft].Words);
                // The file-level total counts all three segments, whatever their confirmation
                // level.
                Assert.Equal(3, processor.FileConfirmationStatistics[0].Total.Segments);
            }
        }

        [Fact]
        public void AFileSectionOverSeveralFilesAddsItsFeedbackPenaltyOnce()
        {
            using (var api = new ProjectApi())
            {
                var project = api.Open().CreateNewProject(api.ProjectFile("Feedback"), ProjectApi.English, ProjectApi.German, (IProjectTemplate)null);
                var file = project.AddTranslatableFile(api.WriteFile("a.txt", "x"), "");
                var tqa = project.Settings.GetSettingsGroup<Garletor.ProjectApi.Settings.TranslationQualityAssessmentSettings>();
                // Fail criteria of 1 point per 10 words. With the file's 20 words this gives an
                // allowance of 2, the "/2" in the expected penalty.
                tqa.FailCriteriaScore.Value = 1;
                tqa.FailCriteriaLength.Value = 10;
                tqa.FailCriteriaUnit.Value = "words";
                file.AnalysisStatistics.Total.Words = 20;
                var tokenizer = new Tokenizer(TokenizerSetupFactory.Create(new CultureCode("en-US"), BuiltinRecognizers.RecognizeAll));
                var processor = new Garletor.ProjectApi.AutomaticTasks.Feedback.FeedbackProcessor(file, tokenizer);
                var items = new DocumentItemFactory();
                var opening = items.CreateFileProperties();
                // The first file properties mark the start of sub-content. The second mark a
                // sub-content stream and its end, so together they form one file section spread
                // over two files.
                opening.FileConversionProperties.SetMetaData(Garletor.FileTypeSupport.Framework.BilingualApi.FilePropertiesExtensions.SubContentFileStartKey, "true");
                var closing = items.CreateFileProperties();
                closing.FileConversionProperties.SetMetaData(Garletor.FileTypeSupport.Framework.BilingualApi.FilePropertiesExtensions.SubContentStreamKey, "true");
                closing.FileConversionProperties.SetMetaData(Garletor.FileTypeSupport.Framework.BilingualApi.FilePropertiesExtensions.SubContentFileEndKey, "true");

                // Each file part goes through the same steps in the same order: its properties, an
                // empty paragraph unit, then FileComplete.
                foreach (var properties in new[] { opening, closing })
                {
                    processor.SetFileProperties(properties);
                    processor.ProcessParagraphUnit(items.CreateParagraphUnit(LockTypeFlags.Unlocked));
                    processor.FileComplete();
                }

                // The result is "0/2" and not "0/4": the section's allowance is added once, not
                // once for each file part.
                Assert.Equal("0/2", processor.Penalty);
                Assert.Equal("0/2", processor.FileFeedbackCountData[0].Penalty);
            }
        }

        [Fact]
        public void ATaskTakingNoInputIsToldFromOneTakingFiles()
        {
            // The two enum members must differ, so a task that takes no input can be told apart
            // from one that takes files.
            Assert.NotEqual(TaskInputData.Files, TaskInputData.None);
        }

        [Fact]
        public void SignOffProgressIsTheShareOfSegmentsPastApprovedTranslation()
        {
            // 6 segments at ApprovedTranslation and 4 at ApprovedSignOff: 4 / (6 + 4) = 40 percent
            // complete. Because some segments are already signed off, the combined level is
            // InSignOff.
            var statistics = new ConfirmationStatistics();
            statistics[ConfirmationLevel.ApprovedTranslation].Segments = 6;
            statistics[ConfirmationLevel.ApprovedSignOff].Segments = 4;

            Assert.Equal(CombinedConfirmationLevel.InSignOff, statistics.CombinedConfirmationLevel);
            Assert.Equal(40, statistics.PercentCompleteBySegments);
        }
    }
}
