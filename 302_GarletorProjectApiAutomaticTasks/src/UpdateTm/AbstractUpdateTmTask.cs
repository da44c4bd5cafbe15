/*
 * Drives a TM update task over a project's files. For each file, ConfigureConverter picks or
 * creates one content processor for the file's language and attaches it to that file's converter.
 * TaskComplete then turns each cached processor into a report and warning messages. Processors
 * live in a lazily built dictionary keyed by the lowercased language code, so all files of one
 * language feed one processor and one report. Subclasses choose which cascade entries take part,
 * which processor type does the update, and how the report is built and published.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.Statistics;
using Garletor.ProjectApi.TaskImplementation;
using Garletor.ProjectApi.AutomaticTasks.Helpers;

namespace Garletor.ProjectApi.AutomaticTasks.UpdateTm
{
    internal abstract class AbstractUpdateTmTask : AbstractContentProcessorTaskImplementation
    {
        #region fields

        /// <summary>
        /// Created on first access through TmUpdateContentProcessorCache. It holds at most one
        /// processor per language code and is emptied at the end of TaskComplete.
        /// </summary>
        private Dictionary<string, AbstractUpdateTmContentProcessor> _lazyProcessorCache;

        #endregion

        protected AbstractUpdateTmTask()
        {
        }

        #region properties

        protected Dictionary<string, AbstractUpdateTmContentProcessor> TmUpdateContentProcessorCache
        {
            get
            {
                if (_lazyProcessorCache == null)
                {
                    _lazyProcessorCache = new Dictionary<string, AbstractUpdateTmContentProcessor>();
                }

                return _lazyProcessorCache;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// The base configuration runs before the update processor is attached, so the processor
        /// joins a converter the base class has already set up.
        /// </summary>
        public override void ConfigureConverter(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            base.ConfigureConverter(executingTaskFile, multiFileConverter);
            ConfigureUpdateTmContentProcessor(executingTaskFile, multiFileConverter);
        }

        /// <summary>
        /// Does no per-file work beyond the cancel check and always returns a successful result.
        /// </summary>
        public override FileContentProcessingResult FileComplete(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            CheckCancel();
            return new FileContentProcessingResult(true);
        }

        /// <summary>
        /// Runs after all files. A processor's report is created only if it has one, which is set
        /// when the CreateReport setting was on. Every entry in its ErrorList becomes a warning
        /// naming the language pair, the message, the source segment and the file. Clearing the
        /// cache afterwards means a later run creates fresh processors.
        /// </summary>
        public override void TaskComplete()
        {
            base.TaskComplete();

            foreach (AbstractUpdateTmContentProcessor processor in TmUpdateContentProcessorCache.Values)
            {
                if (processor != null)
                {
                    if (processor.Report != null)
                    {
                        CreateTaskReport(processor);
                    }

                    if (processor.ErrorList.Length > 0)
                    {
                        foreach (UpdateError updateError in processor.ErrorList)
                        {
                            Task.ReportMessage(TaskTemplate.Name, String.Format(StringResources.AnErrorOccurredUpdatingTheTm,
                                                                  processor.LanguageDirection.SourceLanguage.DisplayName,
                                                                  processor.LanguageDirection.TargetLanguage.DisplayName,
                                                                  updateError.ErrorMessage,
                                                                  updateError.SourceSegment,
                                                                  updateError.TranslatableFilename), MessageLevel.Warning);
                        }
                    }
                }
            }

            TmUpdateContentProcessorCache.Clear();
        }

        /// <summary>
        /// The category is the file's language code in lower case, for example de-DE gives de-de;
        /// it also serves as the processor cache key.
        /// </summary>
        protected override string GetExecutingTaskFileCategory(IExecutingTaskFile executingTaskFile)
        {
            return executingTaskFile.TranslatableFile.Language.IsoAbbreviation.ToLowerInvariant();
        }
        protected abstract AbstractUpdateTmContentProcessor GetUpdateTmProcessor(ILanguageDirection languageDirection, ProjectCascade cascade, Settings.TranslationMemoryUpdateTaskSettings UpdateTaskSettings);
        protected abstract ProjectCascade GetCascade(ILanguageDirection languageDirection);
        /// <summary>
        /// Only the first file of a language builds the processor, from that file's settings,
        /// language direction and cascade; later files reuse it. If no cascade entry is marked for
        /// update, the warning is logged and nothing is cached. Each later file of that language
        /// then repeats the check and the warning and gets no processor attached.
        /// </summary>
        protected void ConfigureUpdateTmContentProcessor(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            CheckCancel();

            //get the content processor for this language
            string languageCode = GetExecutingTaskFileCategory(executingTaskFile);
            AbstractUpdateTmContentProcessor processor = null;
            // if it does not exist in cache, create one
            if (!(TmUpdateContentProcessorCache.TryGetValue(languageCode, out processor)))
            {
                Settings.TranslationMemoryUpdateTaskSettings UpdateTaskSettings = executingTaskFile.TranslatableFile.Settings.GetSettingsGroup<Settings.TranslationMemoryUpdateTaskSettings>();
                ILanguageDirection languageDirection = executingTaskFile.TranslatableFile.LanguageDirection;
                ProjectCascade projectCascade = GetCascade(languageDirection);

                // check for updatable resources e.g Main TM, LanguageCloud, MTCloud
                if (HasUpdateTranslationProviders(projectCascade))
                {
                    // get update processor, e.g MasterTm or ProjectTm
                    processor = GetUpdateTmProcessor(languageDirection, projectCascade, UpdateTaskSettings);

                    // get report, if any
                    if (UpdateTaskSettings.CreateReport)
                    {
                        processor.Report = GetUpdateTmReport(executingTaskFile, UpdateTaskSettings, projectCascade);
                    }

                    // Runs only for a newly created processor, so each file-based TM in the
                    // cascade has its user name set once per language.
                    SetTmUserName(languageDirection, projectCascade);

                    TmUpdateContentProcessorCache.Add(languageCode, processor);
                }
                else
                {
                    Task.ReportMessage(TaskTemplate.Name, String.Format(StringResources.NoUpdatableTMsForLanguage, languageDirection.SourceLanguage.DisplayName, languageDirection.TargetLanguage.DisplayName), MessageLevel.Warning);
                    return;
                }
            }

            // CurrentDocument is switched to the current file on every call, because one cached
            // processor serves every file of that language.
            if (processor != null)
            {
                processor.CurrentDocument = executingTaskFile.TranslatableFile;
                //add processor to converter
                multiFileConverter.AddBilingualProcessor(processor);
            }
        }

        /// <summary>
        /// Only cascade entries whose provider is a file-based TM are passed on; other provider
        /// types are skipped.
        /// </summary>
        private void SetTmUserName(ILanguageDirection languageDirection, ProjectCascade cascade)
        {
            foreach (ProjectCascadeEntry cascadeEntry in cascade.CascadeEntries)
            {
                if (cascadeEntry.TranslationProviderLanguageDirection.TranslationProvider is LanguagePlatform.TranslationMemoryApi.FileBasedTranslationMemory)
                {
                    FileBasedTranslationMemoryUtil.SetTmUserName(languageDirection.Configuration.ProjectsProvider, cascadeEntry.TranslationProviderLanguageDirection.TranslationProvider as LanguagePlatform.TranslationMemoryApi.ITranslationMemory);
                }
            }
        }

        #endregion

        /// <summary>
        /// The base cancel runs first, then each processor cached so far is cancelled.
        /// </summary>
        public override void Cancel(bool doRollback)
        {
            base.Cancel(doRollback);

            foreach (var processor in TmUpdateContentProcessorCache.Values)
            {
                processor.Cancel();
            }
        }

        /// <summary>
        /// Returns true as soon as one entry is marked PerformUpdate. An empty cascade gives false,
        /// which leads to the no-updatable-TMs warning.
        /// </summary>
        private static bool HasUpdateTranslationProviders(ProjectCascade cascade)
        {
            foreach (ProjectCascadeEntry entry in cascade.CascadeEntries)
            {
                if (entry.ProjectCascadeEntryData.ProjectCascadeEntryItem.PerformUpdate)
                {
                    return true;
                }
            }

            return false;
        }

        protected abstract AbstractUpdateTmTaskReport GetUpdateTmReport(IExecutingTaskFile executingTaskFile, Settings.TranslationMemoryUpdateTaskSettings updateSettings, ProjectCascade cascade);

        protected abstract void CreateTaskReport(AbstractUpdateTmContentProcessor processor);
    }
}
