/*
 * Counts the segments of one translatable file into analysis categories as paragraphs are streamed
 * to it. InitializeProcessor must be called first: it takes the project's analysis bands and the
 * lookup holding previously gathered search results, and it creates the count helper that keeps
 * the per-file and task totals. ProcessParagraphUnit fetches each segment's stored results and
 * passes them to that helper. Any translation unit data the helper returns is handed to the
 * UpdateCrossFileRepetitions delegate. Complete reports lookup messages and releases the lookup,
 * after which further paragraphs throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
    public class AnalysisContentProcessorX : AbstractBilingualFileTypeComponent, IBilingualContentHandler, IDisposable
    {
        #region Properties and Types
        /// <summary>
        /// Valid only once InitializeProcessor has set ExecutingTaskFile.
        /// </summary>
        private ITranslatableFile CurrentDocument
        {
            get
            {
                return ExecutingTaskFile.TranslatableFile;
            }
        }
        public IExecutingTaskFile ExecutingTaskFile { get; set; }
        public WordCounts BatchTotalWordCounts { get; set; }
        public ILanguageDirection LanguageDirection { get; set; }
        public Settings.AnalysisTaskSettings AnalysisSettings { get; set; }

        /// <summary>
        /// This and ChildFilesWordCounts return null until InitializeProcessor or Initialize has
        /// created the count helper.
        /// </summary>
        public WordCounts TaskFileWordCounts
        {
            get
            {
                if (_countDataHelper == null)
                {
                    return null;
                }

                return _countDataHelper.TaskFileWordCounts;
            }
        }

        public IList<FileWordCounts> ChildFilesWordCounts
        {
            get
            {
                if (_countDataHelper == null)
                {
                    return null;
                }

                return _countDataHelper.ChildFilesWordCounts;
            }
        }

        public AnalysisTaskReport Report { get; set; }
        #endregion

        #region Variables
        private readonly int _fileIndex;
        private readonly Settings.TranslationMemorySettings _tmSettings;
        private readonly IAnalysisDataStorage _dataStorage;
        /// <summary>
        /// Replaced with a new instance on each Initialize call, which discards every count
        /// gathered so far.
        /// </summary>
        protected AnalysisCountDataHelper _countDataHelper;
        protected TaskImplementation.ITranslationMemoryLookup _translationMemoryLookup;
        private Helpers.ProjectCascade _cascade;
        private IAnalysisBand[] _analysisBands;
        /// <summary>
        /// Volatile so that a Cancelled value set from another thread is seen by CheckCancel while
        /// processing runs.
        /// </summary>
        private volatile bool _cancelled;
        private readonly UnknownSegmentList _segmentData;
        private TranslationMemoryLookupContentProcessor _translationMemoryLookupContentProcessor;
        /// <summary>
        /// Public field assigned by the collector; it is invoked with each TranslationUnitData the
        /// count helper returns.
        /// </summary>
        public UpdateCrossFileRepetitionsDelegate UpdateCrossFileRepetitions;
        private MessageProcessorHelper _messageHelper;
        protected bool _searchResultsHasErrors;
        #endregion

        #region Constructor
        internal AnalysisContentProcessorX(int fileIndex, Settings.AnalysisTaskSettings analysisSettings,
            Settings.TranslationMemorySettings translationMemorySettings, ILanguageDirection languageDirection,
            IAnalysisDataStorage dataStorage, UnknownSegmentList segmentData)
        {
            _fileIndex = fileIndex;
            _dataStorage = dataStorage;
            _segmentData = segmentData;
            _tmSettings = translationMemorySettings;
            LanguageDirection = languageDirection;
            AnalysisSettings = analysisSettings;
        }
        #endregion

        #region Public methods
        public void InitializeProcessor(IProject project, TranslationMemoryLookupContentProcessor translationMemoryLookupContentProcessor, IExecutingTaskFile executingTaskFile)
        {
            _analysisBands = project.AnalysisBands;
            _translationMemoryLookup = translationMemoryLookupContentProcessor.TranslationMemoryLookup;
            _cascade = translationMemoryLookupContentProcessor.Cascade;
            _translationMemoryLookupContentProcessor = translationMemoryLookupContentProcessor;
            ExecutingTaskFile = executingTaskFile;

            _searchResultsHasErrors = false;

            // The helper is created here only once, so calling InitializeProcessor again keeps the
            // counts; an explicit Initialize call replaces them.
            if (_countDataHelper == null)
            {
                Initialize(null);
            }
        }

        /// <summary>
        /// documentInfo is not used. The helper is built from _analysisBands, which stays null
        /// until InitializeProcessor has run.
        /// </summary>
        public void Initialize(IDocumentProperties documentInfo)
        {
            _countDataHelper = AnalysisCountDataHelper.CreateInstance(_analysisBands, AnalysisSettings, _tmSettings, LanguageDirection, ItemFactory, _dataStorage, _fileIndex, _segmentData);
            _countDataHelper.Initialize();
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            _countDataHelper.SetFileProperties(CurrentDocument, fileInfo);
        }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            CheckCancel();

            // ValidateParagraphUnit returns true for units to skip: null, structure or locked
            // paragraphs.
            if (ValidateParagraphUnit(paragraphUnit))
            {
                return;
            }

            // Computed once per paragraph and passed down for each of its segments; it is true
            // only when the paragraph has exactly one segment.
            bool onlyOneSegment = paragraphUnit.SegmentPairs.Count() == 1;

            Setting<Boolean> reportLockedSegmentsSeparately = AnalysisSettings.ReportLockedSegmentsSeparately;

            foreach (ISegmentPair segment in paragraphUnit.SegmentPairs)
            {
                CheckCancel();

                // Locked segments are dropped here only when the exclude setting is on. Otherwise
                // they are counted, and the separate-reporting setting goes to the helper.
                if (segment.Properties.IsLocked && (bool)AnalysisSettings.ExcludeLockedSegments)
                {
                    continue;
                }

                bool isCrossFileRepetition;
                // Reads results the lookup already holds, keyed by paragraph id and segment id.
                var results = _translationMemoryLookup.GetSearchResults(paragraphUnit.Properties.ParagraphUnitId, segment.Properties.Id, out isCrossFileRepetition);

                // A missing or empty result set is treated as a lookup error; Complete uses this
                // flag to decide whether to report the collected messages.
                if (results == null || results.Results.Count == 0)
                    _searchResultsHasErrors = true;

                // A segment with null results still reaches the helper; the helper then determines
                // its category but adds no counts.
                var tud = _countDataHelper.ProcessSegmentFromParagraph(paragraphUnit, segment, results, onlyOneSegment, reportLockedSegmentsSeparately);
                if (tud != null)
                {
                    UpdateCrossFileRepetitions?.Invoke(tud);
                }
            }
        }

        public void FileComplete()
        {
            _countDataHelper.FileComplete();
        }

        public void Complete()
        {
            // Messages are reported only when at least one segment had missing or empty results.
            // The message helper is created once and reused on later Complete calls.
            if (_searchResultsHasErrors && _translationMemoryLookupContentProcessor.Messages.Any())
            {
                if (_messageHelper == null)
                {
                    _messageHelper = new MessageProcessorHelper(ExecutingTaskFile, StringResources.AnalysisReport_Name);
                }

                _messageHelper.ReportMessage(_translationMemoryLookupContentProcessor.Messages);
            }

            // Dropping the lookup makes ValidateParagraphUnit throw for any later paragraph until
            // InitializeProcessor supplies a new one.
            _translationMemoryLookup = null;

            // When cross-file repetitions are not reported, the storage is emptied so repetition
            // data from this file is not kept.
            if (!AnalysisSettings.ReportCrossFileRepetitions)
            {
                _dataStorage.ResetRepetitionData();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Throws when the settings are missing. It also needs the count helper to exist, so read
        /// it only after initialization; the same holds for UnknownSegments.
        /// </summary>
        public List<ISegment> FrequentSegments
        {
            get
            {
                if (AnalysisSettings == null)
                {
                    throw new AutomaticTaskException("Analysis Settings not set");
                }

                // The threshold passed is the configured FrequentSegmentsNoOfOccurrences.
                var frequentSegments = _countDataHelper.GetFrequentSegments(AnalysisSettings.FrequentSegmentsNoOfOccurrences);

                return frequentSegments;
            }
        }

        public List<ISegment> UnknownSegments
        {
            get
            {
                if (AnalysisSettings == null)
                {
                    throw new AutomaticTaskException("Analysis Settings not set");
                }

                // The threshold passed is the configured UnknownSegmentsMaximumMatchValue, given
                // to the helper as its maximum match value.
                var unknownSegments = _countDataHelper.GetUnknownSegments(AnalysisSettings.UnknownSegmentsMaximumMatchValue);

                return unknownSegments;
            }
        }


        /// <summary>
        /// Clears the helper's data and detaches the delegate, so this processor no longer
        /// references the collector's method.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_countDataHelper != null)
                {
                    _countDataHelper.Clear();
                }

                UpdateCrossFileRepetitions= null;
            }
        }

        public bool Cancelled
        {
            get { return _cancelled; }
            set { _cancelled = value; }
        }

        /// <summary>
        /// Checked before each paragraph and each segment, so cancellation takes effect in the
        /// middle of a paragraph by unwinding with CancelException.
        /// </summary>
        private void CheckCancel()
        {
            if (_cancelled)
            {
                throw new CancelException();
            }
        }

        private bool ValidateParagraphUnit(IParagraphUnit paragraphUnit)
        {
            if (_translationMemoryLookup == null)
            {
                throw new AutomaticTaskException("Invalid translationMemoryLookup");
            }

            if (paragraphUnit == null)
            {
                return true;
            }

            if (paragraphUnit.IsStructure)
            {
                return true;
            }

            // Any paragraph lock type other than Unlocked skips the whole paragraph, whatever
            // ExcludeLockedSegments says; that setting only governs segment-level locks.
            return paragraphUnit.Properties.LockType != LockTypeFlags.Unlocked;
        }

        #endregion
    }
}
