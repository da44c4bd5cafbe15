/*
 * Creates one analysis content processor per task file, keyed by file index, and adjusts their
 * counts when a segment turns out to repeat one in another file. Settings come from the first file
 * and apply to every processor. When cross-file repetitions are reported, all processors share one
 * storage, so lookups span files; otherwise each file gets its own. Each processor calls back into
 * UpdateCrossFileRepetitions, which moves counts between categories of the file named in the
 * translation unit data. Disposing the collector disposes every processor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
    public class AnalysisDataCollectorX : IDisposable
    {
        /// <summary>
        /// Created by the first file that needs it and then returned to all later files. It stays
        /// null when cross-file repetitions are not reported.
        /// </summary>
        private IAnalysisDataStorage crossFileRepetitionsStorage;
        /// <summary>
        /// One list shared by all processors; it stays null unless frequent or unknown segments are
        /// exported.
        /// </summary>
        private UnknownSegmentList segmentData;

        public Dictionary<int, AnalysisContentProcessorX> ContentProcessors { get; set; }

        public AnalysisDataCollectorX(IList<Pair<int, IExecutingTaskFile>> files)
        {
            ContentProcessors = new Dictionary<int, AnalysisContentProcessorX>();
            Initialize(files);
        }

        /// <summary>
        /// Moves counts, in the file given by tud.FileIndex, from the category the segment was
        /// first counted in to cross-file repetitions. For example, a 12-word segment counted as
        /// InternalFuzzy with FuzzyIndex 1 lowers InternalFuzzy[1] by 12 and raises
        /// CrossFileRepetitions by 12. Unknown file indexes and categories not listed in the switch
        /// are ignored.
        /// </summary>
        public void UpdateCrossFileRepetitions(TranslationUnitData tud)
        {
            if (ContentProcessors.ContainsKey(tud.FileIndex))
            {
                ICountData fileCount = null;
                // These are the processor's TaskFileWordCounts, which are null before its count
                // helper exists.
                WordCounts wordCounts = ContentProcessors[tud.FileIndex].TaskFileWordCounts;
                switch (tud.SegmentType.Type)
                {
                    case SegmentCategoryTypeEnum.New:
                        fileCount = wordCounts.New;
                        break;
                    case SegmentCategoryTypeEnum.InternalRepetition:
                        fileCount = wordCounts.InternalRepetitions;
                        break;
                    case SegmentCategoryTypeEnum.CrossFileRepetition:
                        fileCount = wordCounts.CrossFileRepetitions;
                        break;
                    case SegmentCategoryTypeEnum.InternalFuzzy:
                        fileCount = wordCounts.InternalFuzzy[tud.SegmentType.FuzzyIndex];
                        break;
                    case SegmentCategoryTypeEnum.Fuzzy:
                        fileCount = wordCounts.Fuzzy[tud.SegmentType.FuzzyIndex];
                        break;
                }

                if (fileCount != null)
                {
                    fileCount.Decrement(tud.SegmentCountData);
                    wordCounts.CrossFileRepetitions.Increment(tud.SegmentCountData);
                    // Internal repetitions recorded on this unit are moved as well, so they are
                    // not left under internal repetitions while also counting as cross-file.
                    if (tud.InternalRepetitionsCountData != null && tud.InternalRepetitionsCountData.Segments > 0)
                    {
                        wordCounts.InternalRepetitions.Decrement(tud.InternalRepetitionsCountData);
                        wordCounts.CrossFileRepetitions.Increment(tud.InternalRepetitionsCountData);
                    }
                }
            }
        }

        private void Initialize(IList<Pair<int, IExecutingTaskFile>> files)
        {
            // A null or empty list leaves ContentProcessors empty.
            if (files != null && files.Any())
            {
                // Only the first file's settings groups are read.
                var analysisSettings = files.First().Second.TranslatableFile.Settings.GetSettingsGroup<Settings.AnalysisTaskSettings>();
                var translationMemorySettings = files.First().Second.TranslatableFile.Settings.GetSettingsGroup<Settings.TranslationMemorySettings>();
                if (analysisSettings.ExportFrequentSegments || analysisSettings.ExportUnknownSegments)
                {
                    segmentData = new UnknownSegmentList();
                }

                foreach (Pair<int, IExecutingTaskFile> file in files)
                {
                    IExecutingTaskFile executingTaskFile = file.Second;
                    var languageDirection = executingTaskFile.TranslatableFile.LanguageDirection; 
                    var dataStorage = GetAnalysisDataStorage(languageDirection, analysisSettings, translationMemorySettings, executingTaskFile.Task.ObjectsCache);
                    // Dictionary.Add throws if two files have the same index.
                    ContentProcessors.Add(file.First, new AnalysisContentProcessorX(file.First, analysisSettings, translationMemorySettings, languageDirection, dataStorage, segmentData));
                    // Every processor gets a delegate to this collector's instance method.
                    ContentProcessors[file.First].UpdateCrossFileRepetitions = UpdateCrossFileRepetitions; //delegate
                }
            }
        }

        private IAnalysisDataStorage GetAnalysisDataStorage(ILanguageDirection languageDirection, Settings.AnalysisTaskSettings analysisSettings,
            Settings.TranslationMemorySettings translationMemorySettings, ILanguageObjectsCache objectsCache)
        {
            // Without cross-file reporting, each call returns a new storage, so each file's
            // repetition data stays separate.
            if (!analysisSettings.ReportCrossFileRepetitions)
            {
                return CreateAnalysisDataStorage(languageDirection, analysisSettings, translationMemorySettings, objectsCache);
            }

            // The shared storage is built with the language direction and objects cache of the
            // first file that reaches this line.
            return crossFileRepetitionsStorage ?? (crossFileRepetitionsStorage = CreateAnalysisDataStorage(languageDirection, analysisSettings, translationMemorySettings, objectsCache));
        }

        private static IAnalysisDataStorage CreateAnalysisDataStorage(ILanguageDirection languageDirection, Settings.AnalysisTaskSettings analysisSettings,
            Settings.TranslationMemorySettings translationMemorySettings, ILanguageObjectsCache objectsCache)
        {
            // Reporting internal fuzzy leverage selects the TM-backed storage, built with the
            // recognizers for the language direction. Otherwise an in-memory cache is built with
            // the language tools.
            if (analysisSettings.ReportInternalFuzzyMatchLeverage)
            {
                return new AnalysisStorageFileBasedTM(objectsCache.GetRecognizers(languageDirection), languageDirection, analysisSettings, translationMemorySettings);
            }

            return new AnalysisStorageMemoryCache(objectsCache.GetLanguageTools(languageDirection), translationMemorySettings);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Processors are disposed before the dictionary is cleared, so a disposed collector holds
        /// none.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var entry in ContentProcessors.Values)
                {
                    entry.Dispose();
                }
                ContentProcessors.Clear();
            }
        }
    }
}
