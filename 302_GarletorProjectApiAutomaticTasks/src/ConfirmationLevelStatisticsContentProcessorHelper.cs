using System;
using System.Collections.Generic;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.Statistics;

namespace Garletor.ProjectApi.AutomaticTasks
{
    #region ConfirmationLevelStatisticsContentProcessor

    /// <summary>
    /// This Bilingual Content Processor class counts the confirmation level statistics for all languages
    /// at ProjectFile level by hooking into the Bilingual Processor of the FileExport/Import engine.
    /// </summary>
    public class ConfirmationLevelStatisticsContentProcessorHelper
    {
        // needs to be public
        public ConfirmationLevelStatisticsContentProcessorHelper()
        {
            // Keyed by language direction; each list holds one processor per project file, without
            // duplicates.
            _confirmationlevelStats = new Dictionary<ILanguageDirection, List<ConfirmationStatisticsProcessor>>();
            _languageTotalConfirmationStats = new Dictionary<ILanguageDirection, ConfirmationStatistics>();
        }

        public Dictionary<ILanguageDirection, List<ConfirmationStatisticsProcessor>> ConfirmationLevelStatistics => _confirmationlevelStats;

        public void ConfigureConverter(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter, Tokenizer tokenizer)
        {
            lock (_languageLock)
            {
                // The lock makes the lookup, reuse or creation, and the converter registration one
                // step, so two tasks sharing a converter cannot both add a processor.
                var processor = GetConfirmationLevelStatisticsProcessor(executingTaskFile.TranslatableFile, multiFileConverter, tokenizer);
                if (processorCreatedByAnotherTask)
                    _filesWithReusedProcessor.Add(executingTaskFile);
                else
                    _filesWithReusedProcessor.Remove(executingTaskFile);
                multiFileConverter.AddBilingualProcessor(new BilingualContentHandlerAdapter(processor));
            }
        }

        public void FileComplete(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            lock (_languageLock)
            {
                // Finds whichever processor is still attached to this converter; FileComplete
                // expects ConfigureConverter to have run on the same converter first.
                var processor = GetConfirmationLevelStatisticsProcessorFromConverter(multiFileConverter);

                // Whether the processor was reused is recorded per file when its converter was
                // configured.
                if (!_filesWithReusedProcessor.Contains(executingTaskFile))
                {
                    // Do not modify the values if the stats are created by another task instance to avoid double counting the potential incremental updates
                    executingTaskFile.TranslatableFile.ConfirmationStatistics.Assign(processor.TotalConfirmationStatistics);
                    // Assign only copies the values; Update is still needed afterwards to apply
                    // them.
                    executingTaskFile.TranslatableFile.ConfirmationStatistics.Update();

                    // The confirmation stats above are calculated from the merged artificial file : there is no means to modify the child file stats otherwise
                    // The existing child language files stats are not populated (only 1 combined language file with the confirmation stats per language)
                    // TranslatableFile with child files in a temp project: MergedTranslatableFile
                    if (executingTaskFile.TranslatableFile is IMergedTranslatableFile mergedFile)
                    {
                        UpdateChildFileStatistics(mergedFile, processor);
                    }
                }


                // The language total is incremented even when the file stats were left untouched,
                // so every completed file adds to its language once through this helper.
                var languageData = GetLanguageStatistics(executingTaskFile.TranslatableFile.LanguageDirection);
                languageData.Increment(processor.TotalConfirmationStatistics);
            }
        }

        private void UpdateChildFileStatistics(IMergedTranslatableFile mergedTranslatableFile, ConfirmationStatisticsProcessor processor)
        {
            // Assumes FileConfirmationStatistics is indexed in the same order as ChildFiles and
            // has at least as many entries; child i takes entry i.
            for (var i = 0; i < mergedTranslatableFile.ChildFiles.Length; i++)
            {
                mergedTranslatableFile.ChildFiles[i].ConfirmationStatistics.Assign(processor.FileConfirmationStatistics[i]);
                mergedTranslatableFile.ChildFiles[i].ConfirmationStatistics.Update();
            }
        }

        private ConfirmationStatisticsProcessor GetConfirmationLevelStatisticsProcessor(ITranslatableFile translatableFile,
            IMultiFileConverter multiFileConverter, Tokenizer tokenizer)
        {
            lock (_languageLock)
            {
                // as the this task could be run parallel it could be that several instances could try to create the conf stats info
                // To avoid this we store the conf stats processor on the multiFileConverter add check if it exists already for the current converter iteration
                var processor = GetConfirmationLevelStatisticsProcessorFromConverter(multiFileConverter);
                if (processor != null)
                {
                    // Remembered so FileComplete does not assign the file statistics a second
                    // time.
                    processorCreatedByAnotherTask = true;

                    // remove the processor from the bilingual processor to avoid recalculation in the other task
                    RemoveConfirmationLevelStatisticsProcessorFromConverter(multiFileConverter, processor);
                }
                else
                {
                    processorCreatedByAnotherTask = false;
                    processor = new ConfirmationStatisticsProcessor(translatableFile, tokenizer);
                }


                // Contains uses reference equality unless the processor overrides Equals, so a
                // reused processor is added to its language list only once.
                if (_confirmationlevelStats.TryGetValue(translatableFile.LanguageDirection, out var confStatsPerProjFile))
                {
                    if (!confStatsPerProjFile.Contains(processor))
                        confStatsPerProjFile.Add(processor);
                }
                else
                {
                    confStatsPerProjFile = new List<ConfirmationStatisticsProcessor> { processor };
                    _confirmationlevelStats.Add(translatableFile.LanguageDirection, confStatsPerProjFile);
                }
                // Make sure there is always a total stats listing per language directory
                GetLanguageStatistics(translatableFile.LanguageDirection);

                return processor;
            }
        }

        private ConfirmationStatisticsProcessor GetConfirmationLevelStatisticsProcessorFromConverter(IMultiFileConverter multiFileConverter)
        {
            ConfirmationStatisticsProcessor processor = null;
            // Returns the first ConfirmationStatisticsProcessor wrapped in an adapter, or null
            // when none is attached; other processor types are skipped.
            foreach (var bilingualProcessor in multiFileConverter.GetBilingualProcessors())
            {
                if (bilingualProcessor is BilingualContentHandlerAdapter bcha)
                {
                    if (bcha.Impl is ConfirmationStatisticsProcessor pro)
                    {
                        processor = pro;
                        break;
                    }
                }
            }

            return processor;
        }

        private void RemoveConfirmationLevelStatisticsProcessorFromConverter(IMultiFileConverter multiFileConverter, ConfirmationStatisticsProcessor processorToRemove)
        {
            IBilingualContentProcessor processorToDelete = null;
            foreach (var bilingualProcessor in multiFileConverter.GetBilingualProcessors())
            {
                if (bilingualProcessor is BilingualContentHandlerAdapter bcha)
                {
                    // Compares by reference, so only this exact processor instance is removed, and
                    // at most one adapter.
                    if (bcha.Impl is ConfirmationStatisticsProcessor pro && pro == processorToRemove)
                    {
                        processorToDelete = bilingualProcessor;
                        break;
                    }
                }
            }

            if (processorToDelete != null)
            {
                multiFileConverter.RemoveBilingualProcessor(processorToDelete);
            }
        }

        private readonly Dictionary<ILanguageDirection, List<ConfirmationStatisticsProcessor>> _confirmationlevelStats;
        private readonly Dictionary<ILanguageDirection, ConfirmationStatistics> _languageTotalConfirmationStats;

        private readonly object _languageLock = new object();
        private readonly HashSet<IExecutingTaskFile> _filesWithReusedProcessor = new HashSet<IExecutingTaskFile>();
        /// <summary>
        /// Shared by all calls on this helper and guarded by _languageLock, not stored per file.
        /// </summary>
        private bool processorCreatedByAnotherTask;

        public ConfirmationStatistics GetLanguageStatistics(ILanguageDirection languageDirection)
        {
            lock (_languageLock)
            {
                // Creates and stores an empty total on first request, so callers never get null
                // for an unknown language direction.
                if (!_languageTotalConfirmationStats.TryGetValue(languageDirection, out var languageData))
                {
                    languageData = new ConfirmationStatistics();
                    _languageTotalConfirmationStats.Add(languageDirection, languageData);
                }

                return languageData;
            }
        }
    }

    #endregion
}
