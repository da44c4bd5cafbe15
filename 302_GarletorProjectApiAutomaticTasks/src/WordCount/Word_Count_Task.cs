/*
 * Registers the word count task with the framework and implements it. For each executing file,
 * ConfigureConverter attaches a new WordCountProcessor to that file's converter and records it by
 * file language. FileComplete finds the processor again by language and file Guid, adds its total
 * to the batch total, and writes the counts into the analysis statistics of the file and of any
 * merged children. TaskComplete then writes the XML report unless the word count settings turned
 * it off. Processor registration, lookup and the batch total all share one lock.
 */
using System.Collections.Generic;
using System.Linq;

using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi.Implementation.Statistics;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.WordCount
{
    internal class LightweightWordCountTask : IAutomaticTaskMarker
    {
        private readonly string _id = "Garletor.ProjectApi.AutomaticTasks.WordCount";

        public IAutomaticTaskMetaData AutomaticTaskMetaData
        {
            get
            {
                return new AutomaticTaskMetaData
                {
                    Id = _id,
                    Name = StringResources.Word_Count_Name,
                    Description = StringResources.Word_Count_Description,
                    GeneratedFileType = TaskFileType.Unspecified,
                    ReportRendererTemplateName = "WordCount.xsl",
                    SupportedFileTypes = new[] { TaskFileType.Translatable, TaskFileType.SkeletonMergedFile },
                    HeavyTaskType = typeof(WordCountTask)
                };
            }
        }
    }

    public partial class WordCountTask : AbstractContentProcessorTaskImplementation
    {
        /// <summary>
        /// Processors grouped by file language; the lists only grow during the task and are read
        /// again by FileComplete, Cancel and the report.
        /// </summary>
        private readonly Dictionary<Garletor.Core.Globalization.Language, List<WordCountProcessor>> _wordCountProcessors;
        private readonly object _lockObj = new object();
        /// <summary>
        /// Sum of every completed file's total, written under _lockObj and reported as the batch
        /// total.
        /// </summary>
        private readonly ICountData _batchCount;
        private Core.Globalization.Language _sourceLanguage;
        /// <summary>
        /// Stays null until some file's settings yield a WordCountSettings group; after that, the
        /// first value found is kept for the whole task.
        /// </summary>
        private bool? _createReport;

        public WordCountTask()
        {
            _wordCountProcessors = new Dictionary<Core.Globalization.Language, List<WordCountProcessor>>();
            _batchCount = new CountData();
            _createReport = null;
        }

        public override void ConfigureConverter(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            base.ConfigureConverter(executingTaskFile, multiFileConverter);
            ITranslatableFile translatableFile = executingTaskFile.TranslatableFile;

            WordCountProcessor wordCountScope = CreateWordCountProcessor(executingTaskFile);
            // The adapter passes the converter's bilingual content callbacks to the processor, so
            // its counts fill in while the file is converted.
            multiFileConverter.AddBilingualProcessor(new FileTypeSupport.Framework.Core.Utilities.BilingualApi.BilingualContentHandlerAdapter(wordCountScope));

            // Only the first configured file sets the source language.
            if (_sourceLanguage == null)
            {
                _sourceLanguage = translatableFile.IsSource ? translatableFile.Language : translatableFile.LanguageDirection.SourceLanguage;
            }

            if (!_createReport.HasValue)
            {
                WordCountSettings settings = translatableFile.Settings.GetSettingsGroup<WordCountSettings>();
                if (settings != null)
                {
                    _createReport = settings.CreateReport;
                }
            }
        }

        private WordCountProcessor CreateWordCountProcessor(IExecutingTaskFile executingTaskFile)
        {
            // Checked before anything is built, so no new processor is registered after
            // cancellation.
            CheckCancel();
            // The processor is built outside the lock, and only the dictionary update is locked.
            // Its constructor throws for a merged file that has not been merged yet.
            var processor = new WordCountProcessor(executingTaskFile.TranslatableFile, GetTokenizer(executingTaskFile));
            lock (_lockObj)
            {
                // Keyed by the file's Language, so files of the same language share one list.
                if (_wordCountProcessors.TryGetValue(executingTaskFile.TranslatableFile.Language, out List<WordCountProcessor> wordCountProcessors))
                {
                    wordCountProcessors.Add(processor);
                }
                else
                {
                    wordCountProcessors = new List<WordCountProcessor> { processor };
                    _wordCountProcessors.Add(executingTaskFile.TranslatableFile.Language, wordCountProcessors);
                }
            }
            return processor;
        }

        public override FileContentProcessingResult FileComplete(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            CheckCancel();

            // Matches on language first and then on the file Guid, the same pair used when the
            // processor was registered.
            WordCountProcessor processor = GetWordCountProcessor(executingTaskFile);

            // Add the file's word count to the batch total
            lock (_lockObj)
            {
                // Locked because _batchCount is shared by all files of the task.
                _batchCount.Increment(processor.TotalCountData);
            }

            // Assign the file's word count to the Statistics
            executingTaskFile.TranslatableFile.AnalysisStatistics.Total.Assign(processor.TotalCountData);

            // A merged file also passes each child's count down, so each child's statistics match
            // its own section of the merged content.
            if (executingTaskFile.TranslatableFile is IMergedTranslatableFile mergedFile)
            {
                UpdateChildWordCounts(mergedFile, processor);
            }

            // Save the AnalysisStatistics to the project
            executingTaskFile.TranslatableFile.AnalysisStatistics.UpdateWordCountOnly();

            return new FileContentProcessingResult(false);
        }

        private WordCountProcessor GetWordCountProcessor(IExecutingTaskFile executingTaskFile)
        {
            lock (_lockObj)
            {
                if (_wordCountProcessors.TryGetValue(executingTaskFile.TranslatableFile.Language, out List<WordCountProcessor> wordCountProcessors))
                {
                    // Returns null when the list holds no processor with this file's Guid.
                    return wordCountProcessors
                        .FirstOrDefault(item => item.FileGuid == executingTaskFile.TranslatableFile.Guid);
                }
            }
            return null;
        }

        /// <summary>
        /// This update the child word count to the AnalysisStatistics
        /// </summary>
        /// <param name="mergedFile"> The merged file </param> 
        /// <param name="processor"> The word count processor contains the child word count </param> 
        private void UpdateChildWordCounts(IMergedTranslatableFile mergedFile, WordCountProcessor processor)
        {
            // Index i lines up because the processor built its file list from the same ChildFiles
            // array in the same order, so FileCountData[i] belongs to ChildFiles[i].
            for (int i = 0; i < mergedFile.ChildFiles.Length; i++)
            {
                mergedFile.ChildFiles[i].AnalysisStatistics.Total.Assign(processor.FileCountData[i].Total);
                mergedFile.ChildFiles[i].AnalysisStatistics.UpdateWordCountOnly();
            }
        }

        public override void TaskComplete()
        {
            base.TaskComplete();

            // A report is made when no settings were found (null) or CreateReport is true; it is
            // skipped only when the settings explicitly say false.
            if (_createReport == null || _createReport.GetValueOrDefault())
            {
                GenerateWordCountReport();
            }
        }

        private void GenerateWordCountReport()
        {
            var taskReport = CreateTaskElement();
            // The report XML is passed to CreateReport as one unformatted string.
            Task.CreateReport(TaskTemplate, StringResources.WordCountReport_Title, StringResources.WordCountReport_Description, taskReport.ToString(System.Xml.Linq.SaveOptions.DisableFormatting));
        }
    }
}
