/*
 * Stores analysed translation units in a temporary file-based translation memory, against which
 * later segments are searched exactly or fuzzily. The TM uses the source language on both sides
 * and has an integer FileIndex field, which is stamped on every added unit. Exact lookups are
 * limited to a single 100% result. Fuzzy lookups use the project's search settings, optionally
 * with a filter on the file index. ResetRepetitionData deletes the TM and recreates it at the same
 * temporary path, while Clear only deletes it.
 */
using System;
using System.Globalization;
using System.IO;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
    internal class AnalysisStorageFileBasedTM : IAnalysisDataStorage
    {
        /// <summary>
        /// Null after Clear; every add and search goes through it.
        /// </summary>
        private AbstractLocalTranslationMemory analysisTM;
        private readonly BuiltinRecognizers recognizers;
        private readonly CultureInfo sourceLanguage;
        private readonly Settings.AnalysisTaskSettings analysisSettings;
        private SearchSettings tmLookupSettings;
        private SearchSettings tmFuzzyLookupSettings;
        private ImportSettings tmUpdateSettings;
        /// <summary>
        /// Once set, this path is reused each time the TM is recreated.
        /// </summary>
        private string analysisTmFilename;

        private string AnalysisTmFilename
        {
            get
            {
                if (string.IsNullOrEmpty(analysisTmFilename))
                {
                    try
                    {
                        // GetTempFileName creates an empty file to reserve a unique name, and
                        // deleting it leaves that path free for the TM. Any failure is rethrown as
                        // AutomaticTaskException carrying the original message.
                        analysisTmFilename = Path.GetTempFileName();
                        File.Delete(analysisTmFilename);
                    }
                    catch (Exception e)
                    {
                        throw new AutomaticTaskException($"Unable to create temporary analysis TM ({e.Message})");
                    }
                }

                return analysisTmFilename;
            }
        }


        public AnalysisStorageFileBasedTM(BuiltinRecognizers recognizers, ILanguageDirection languageDirection, Settings.AnalysisTaskSettings analysisSettings, Settings.TranslationMemorySettings tmSettings)
        {
            this.recognizers = recognizers;
            this.analysisSettings = analysisSettings;
            sourceLanguage = languageDirection.SourceLanguage.CultureInfo;
            CreateTMSettings(tmSettings);
            CreateAnalysisTranslationMemory();
        }

        public ImportResult AddTranslationUnit(TranslationUnit tu, int fileIndex, ICountData countData, InternalMatchResult internalMatchResult, int scoringResult)
        {
            // The file index lets fuzzy searches filter results by the file a unit came from.
            tu.AddFileIndexDataField(fileIndex);

            // Imported with the Overwrite field update mode, so an update of an existing unit
            // takes the new field values, including FileIndex.
            return analysisTM.LanguageDirection.AddTranslationUnit(tu, tmUpdateSettings);
        }

        public TranslationUnitData GetTranslationUnitData(TranslationUnit tu)
        {
            var translationUnitData = new TranslationUnitData(tu, true);

            return translationUnitData;
        }

        public void UpdateInternalRepetitionsCountData(TranslationUnit tu, ICountData countData) { }

        public bool CheckIfCrossFileRepetitionUpdate(TranslationUnit tu, int fileIndex, ICountData countData, InternalMatchResult internalMatchResult, int scoringResult) { return false; }

        public SegmentCategoryRecognizerDelegate SegmentCategoryRecognizer { get; set; }

        public SearchResults SearchSegment(LanguagePlatform.Core.Segment segment)
        {
            return analysisTM.LanguageDirection.SearchSegment(tmLookupSettings, segment);
        }

        public SearchResults FuzzySearchSegment(LanguagePlatform.Core.Segment segment, int fileIndex)
        {
            // Must run before the search, because it replaces any filter left by the previous call
            // with one for this file index.
            SetInternalFuzzyMatchPenalty(fileIndex);

            return analysisTM.LanguageDirection.SearchSegment(tmFuzzyLookupSettings, segment);
        }

        public void ResetRepetitionData()
        {
            DeleteAnalysisTranslationMemory();
            CreateAnalysisTranslationMemory();
        }

        public void Clear()
        {
            DeleteAnalysisTranslationMemory();
        }

        private void CreateAnalysisTranslationMemory()
        {
            analysisTM = new FileBasedTranslationMemory(AnalysisTmFilename, "Temporary analysis translation memory", sourceLanguage, sourceLanguage,
                FuzzyIndexes.SourceWordBased, recognizers, TokenizerFlags.DefaultFlags, WordCountFlags.DefaultFlags);
            analysisTM.FieldDefinitions.Add(new FieldDefinition("FileIndex", FieldValueType.Integer));
            analysisTM.Save();
        }

        private void CreateTMSettings(Settings.TranslationMemorySettings tmSettings)
        {
            CreateTMLookupSettings(tmSettings);
            // Fuzzy settings keep the project's thresholds; their MinScore later sets the filter
            // penalty.
            tmFuzzyLookupSettings = tmSettings.CreateTranslationSearchSettingsWithoutFilters(sourceLanguage);
            tmUpdateSettings = new ImportSettings { ExistingFieldsUpdateMode = ImportSettings.FieldUpdateMode.Overwrite };
        }

        private void CreateTMLookupSettings(Settings.TranslationMemorySettings tmSettings)
        {
            tmLookupSettings = tmSettings.CreateTranslationSearchSettingsWithoutFilters(sourceLanguage);
            // Exact lookups return at most one result, only at a score of 100, and compute no
            // translation proposal.
            tmLookupSettings.MinScore = 100;
            tmLookupSettings.MaxResults = 1;
            tmLookupSettings.Mode = SearchMode.ExactSearch;
            tmLookupSettings.ComputeTranslationProposal = false;
        }

        private void DeleteAnalysisTranslationMemory()
        {
            if (analysisTM == null)
            {
                return;
            }

            // The file is deleted only when a path was assigned and the file exists; the path
            // itself is kept for recreation.
            if (!string.IsNullOrEmpty(analysisTmFilename) && File.Exists(analysisTmFilename))
            {
                File.Delete(analysisTmFilename);
            }

            analysisTM = null;
        }

        private void SetInternalFuzzyMatchPenalty(int fileIndex)
        {
            // The file index filter is used only when both internal fuzzy leverage and cross-file
            // repetitions are reported; otherwise the fuzzy settings are left as they are.
            if (!analysisSettings.ReportInternalFuzzyMatchLeverage || !analysisSettings.ReportCrossFileRepetitions)
            {
                return;
            }

            // Removing the filter by name first stops filters from piling up across calls with
            // different file indexes.
            tmFuzzyLookupSettings.RemoveFilter("FileIndexFilter");
            var filterExpressionParser = new FilterExpressionParser(analysisTM.FieldDefinitions);
            if (filterExpressionParser == null)
            {
                throw new AutomaticTaskException("Unable to create FilterExpressionParser");
            }

            var filterExpression = filterExpressionParser.Parse($"{"FileIndex"}={fileIndex}");
            if (filterExpression == null)
            {
                throw new AutomaticTaskException("Unable to create FilterExpression");
            }

            // The penalty is one more than the gap between 100 and MinScore. With MinScore 70 it
            // is 31, so a 100% match carrying the penalty scores 69 and falls below the minimum.
            var filter = new Filter(filterExpression, "FileIndexFilter", (100 - tmFuzzyLookupSettings.MinScore) + 1);
            if (filter == null)
            {
                throw new AutomaticTaskException("Unable to create filter");
            }

            tmFuzzyLookupSettings.AddFilter(filter);
        }
    }
}
