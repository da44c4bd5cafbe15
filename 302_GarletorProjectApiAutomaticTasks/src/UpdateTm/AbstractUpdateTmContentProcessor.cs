/*
 * Buffers bilingual paragraph units as they stream through a processing pipeline, writes
 * qualifying segment pairs into the project's translation memory cascade in batches, and then
 * passes every paragraph on to the next processor. Initialize builds the import settings, and
 * SetFileProperties resets the per-file counts. ProcessParagraphUnit queues paragraphs until
 * enough segments are waiting, then ProcessWaitingParagraphs turns segment pairs into update items
 * and ProcessBuffer sends them to the cascade, recording counts and errors. FileComplete flushes
 * whatever is left, Complete reports per document, and FinaliseReport adds the batch totals.
 * Subclasses decide how a translation hash is read from and written to a segment's translation
 * origin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.TranslationMemoryTools;
using Garletor.ProjectApi.AutomaticTasks.Tasks.UpdateTm;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;

namespace Garletor.ProjectApi.AutomaticTasks.UpdateTm
{
    // The providers of the project's cascade.
    using ITranslationProvider = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider;

    /// <summary>
    /// Base processor for TM update tasks; derived classes supply the hash handling and may enable
    /// usage count increments.
    /// </summary>
    internal abstract class AbstractUpdateTmContentProcessor : AbstractBilingualContentProcessor
    {
        /// <summary>
        /// Scans the cascade entries in order and takes the word count flags from the first entry
        /// whose language direction is a translation memory direction and whose provider is an
        /// ITranslationMemory; entries of any other kind are skipped.
        /// </summary>
        protected AbstractUpdateTmContentProcessor(ILanguageDirection languageDirection,
            ProjectCascade cascade, TranslationMemoryUpdateTaskSettings updateTaskSettings,
            IUserSettingsService userSettingsService)
        {
            if (cascade != null)
            {
                foreach (var cascadeEntry in cascade.CascadeEntries)
                {
                    var cascadeTranslationMemoryLanguageDirection =
                        cascadeEntry.TranslationProviderLanguageDirection as ITranslationMemoryLanguageDirection;

                    if (cascadeTranslationMemoryLanguageDirection == null)
                    {
                        continue;
                    }

                    // The word count flags come from the first cascade entry that is an
                    // ITranslationMemory. Otherwise the field keeps its BreakOnTag
                    // initializer.
                    if (cascadeTranslationMemoryLanguageDirection.TranslationProvider is Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemory translationMemory)
                    {
                        _wordCountFlags = translationMemory.WordCountFlags;
                        break;
                    }
                }
            }

            LanguageDirection = languageDirection;
            _cascade = cascade;
            _updateTaskSettings = updateTaskSettings;
            // Read once here; the file-based TM user name is used in ProcessBuffer for the system
            // fields processor and the user override decision.
            _generalTranslationMemorySettings = userSettingsService.UserSettings.GetSettingsGroup<GeneralTranslationMemorySettings>();
            _paragraphsWaiting = new List<IParagraphUnit>();
            _segmentsWaiting = 0;
            _updateBuffer = new List<UpdateItem>();
            _fileCounts = new List<UpdateTmFileCounts>();
            _currentFileCounts = new UpdateTmFileCounts();
            _batchCounts = new UpdateTmCounts();
            _errorLog = new List<UpdateError>();
        }

        #region Properties

        public AbstractUpdateTmTask Task { get; set; }

        /// <summary>
        /// Complete dereferences this without a null check, so it must be set before Complete runs;
        /// FinaliseReport tolerates null.
        /// </summary>
        public AbstractUpdateTmTaskReport Report { get; set; }

        /// <summary>
        /// Used to build file names in SetFileProperties, Complete and error logging, so it must be
        /// set before a document starts.
        /// </summary>
        public ITranslatableFile CurrentDocument { get; set; }

        /// <summary>
        /// Returns a new array each time, so callers get a snapshot rather than the live log.
        /// </summary>
        public UpdateError[] ErrorList => _errorLog.ToArray();

        /// <summary>
        /// Delegates to the virtual CanIncrementUsageCount, which returns false unless a subclass
        /// overrides it; it is read only when the import settings are first created.
        /// </summary>
        public bool IncrementUsageCount => CanIncrementUsageCount();

        public ILanguageDirection LanguageDirection { get; }

        /// <summary>
        /// Builds the tokenizer lazily on the first word count that needs it. The recognizer set
        /// starts with all seven recognizers and is ANDed with each provider's set, so only
        /// recognizers every provider supports remain; for example, if one provider lacks
        /// RecognizeDates, dates are not recognized at all.
        /// </summary>
        private Tokenizer Tokenizer
        {
            get
            {
                if (_tokenizer == null)
                {
                    var translationProviders = _cascade.CascadeEntries.Select(d => d.TranslationProviderLanguageDirection.TranslationProvider).ToArray();
                    var builtinRecognizers = BuiltinRecognizers.RecognizeDates |
                                             BuiltinRecognizers.RecognizeTimes |
                                             BuiltinRecognizers.RecognizeNumbers |
                                             BuiltinRecognizers.RecognizeAcronyms |
                                             BuiltinRecognizers.RecognizeVariables |
                                             BuiltinRecognizers.RecognizeMeasurements |
                                             BuiltinRecognizers.RecognizeAlphaNumeric;

                    foreach (var translationProvider in translationProviders)
                    {
                        var recognizers = GetRecognizers(translationProvider);
                        // A provider without ISupportPlaceables returns the full set, so it leaves
                        // the intersection unchanged.
                        builtinRecognizers &= recognizers;
                    }

                    _tokenizerSetup = TokenizerSetupFactory.Create(LanguageDirection.SourceLanguage.CultureInfo, builtinRecognizers);
                    // Whitespace tokens are kept in the token stream passed to WordCounts.
                    _tokenizerSetup.CreateWhitespaceTokens = true;
                    _tokenizer = new Tokenizer(_tokenizerSetup);
                }

                return _tokenizer;
            }
        }

        /// <summary>
        /// Gives the placeable recognizers a provider declares, or the full built-in set when it
        /// does not implement ISupportPlaceables.
        /// </summary>
        private BuiltinRecognizers GetRecognizers(ITranslationProvider translationProvider)
        {
            var supportPlaceables = translationProvider as ISupportPlaceables;
            if (supportPlaceables == null)
            {
                return BuiltinRecognizers.RecognizeDates |
                       BuiltinRecognizers.RecognizeTimes |
                       BuiltinRecognizers.RecognizeNumbers |
                       BuiltinRecognizers.RecognizeAcronyms |
                       BuiltinRecognizers.RecognizeVariables |
                       BuiltinRecognizers.RecognizeMeasurements |
                       BuiltinRecognizers.RecognizeAlphaNumeric;
            }

            return supportPlaceables.Recognizers;
        }

        /// <summary>
        /// The import settings object is created only on the first call and reused afterwards, so
        /// ProjectSettings and IncrementUsageCount stay fixed from the first document, while the
        /// update mode below is reapplied on every call.
        /// </summary>
        public override void Initialize(IDocumentProperties documentInfo)
        {
            base.Initialize(documentInfo);

            if (_importSettings == null)
            {
                _importSettings = new ImportSettings
                {
                    IsDocumentImport = true,
                    IncrementUsageCount = IncrementUsageCount,
                    ProjectSettings = GetProjectSettings(LanguageDirection),
                    NewFields = ImportSettings.NewFieldsOption.Ignore
                };
            }

            // Maps the task option to the TM update mode; any unlisted value falls back to AddNew,
            // the same as AlwaysAddNewTranslation.
            switch (_updateTaskSettings.TmImportOptions.Value)
            {
                case TmImportOption.OverwriteCurrentTranslation:
                    _importSettings.ExistingTUsUpdateMode = ImportSettings.TUUpdateMode.OverwriteCurrent;
                    break;

                case TmImportOption.AlwaysAddNewTranslation:
                    _importSettings.ExistingTUsUpdateMode = ImportSettings.TUUpdateMode.AddNew;
                    break;

                case TmImportOption.OverwriteExistingTranslation:
                    _importSettings.ExistingTUsUpdateMode = ImportSettings.TUUpdateMode.Overwrite;
                    break;

                case TmImportOption.KeepExistingTranslation:
                    _importSettings.ExistingTUsUpdateMode = ImportSettings.TUUpdateMode.LeaveUnchanged;
                    break;

                case TmImportOption.KeepMostRecentTranslation:
                    _importSettings.ExistingTUsUpdateMode = ImportSettings.TUUpdateMode.KeepMostRecent;
                    break;

                case TmImportOption.UpdateOnlyIfAreadyOnlyModifiedBySameTm:
                    _importSettings.ExistingTUsUpdateMode = ImportSettings.TUUpdateMode.OverwriteIfChangedBySameUser;
                    break;

                default:
                    _importSettings.ExistingTUsUpdateMode = ImportSettings.TUUpdateMode.AddNew;
                    break;
            }

            // Per-file counts start empty for each document so that Complete only sums this
            // document's files.
            _fileCounts.Clear();
            _documentProperties = documentInfo;
        }

        /// <summary>
        /// Keeps the file properties for TU conversion and resets the reused per-file counter; the
        /// number of files already finished is passed as an index, so each file in a multi-file
        /// document gets its own name.
        /// </summary>
        public override void SetFileProperties(IFileProperties fileInfo)
        {
            _fileProperties = fileInfo;
            _currentFileCounts.Clear();
            _currentFileCounts.Filename = AutomaticTaskHelper.GetTranslatableFileInProjectPath(CurrentDocument, _fileCounts.Count);

            base.SetFileProperties(fileInfo);
        }
        #endregion Properties

        #region Event Handlers

        /// <summary>
        /// Every non-null paragraph is queued so it can be output later in arrival order, but only
        /// source-bearing pairs in unlocked, non-structure paragraphs count toward the threshold.
        /// For example, a 30-segment paragraph followed by a 25-segment one gives 55, which
        /// triggers processing after the second, so the threshold can be overshot.
        /// </summary>
        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            CheckCancel();

            if (paragraphUnit == null)
            {
                return;
            }

            // Queued before the filters below, so structure and locked paragraphs still reach the
            // output.
            AddToParagraphList(paragraphUnit);

            if (paragraphUnit.IsStructure)
            {
                // these paragraph units will never contain segments
                return;
            }

            // Any lock type other than Unlocked keeps the paragraph out of the count;
            // ProcessWaitingParagraphs applies the same filter.
            if (paragraphUnit.Properties.LockType != LockTypeFlags.Unlocked)
            {
                return;
            }

            foreach (var segmentPair in paragraphUnit.SegmentPairs)
            {
                if (segmentPair.Source != null)
                {
                    _segmentsWaiting++;
                }
            }

            if (_segmentsWaiting < MaxBufferSize)
            {
                return;
            }

            ProcessWaitingParagraphs();
            CheckCancel();
        }

        /// <summary>
        /// Flushes paragraphs still queued, then drops any retained context item so it does not
        /// carry into the next file, and stores this file's counts.
        /// </summary>
        public override void FileComplete()
        {
            CheckCancel();

            if (_paragraphsWaiting.Count > 0)
            {
                ProcessWaitingParagraphs();
            }

            // Take care in case the last meaningful segment is followed by locked segments
            ClearBuffer(false);

            // A copy is stored because _currentFileCounts is the same object that
            // SetFileProperties clears for the next file.
            var counts = new UpdateTmFileCounts(_currentFileCounts);
            _fileCounts.Add(counts);

            base.FileComplete();
        }

        /// <summary>
        /// Sums the per-file counts of the document; a single file is reported plainly, while zero
        /// or several files are reported as merged results along with the per-file list. The totals
        /// also accumulate into the batch counts that FinaliseReport reports.
        /// </summary>
        public override void Complete()
        {
            var counts = new UpdateTmCounts();

            foreach (var fileCount in _fileCounts)
            {
                counts.Increment(fileCount);
            }

            if (_fileCounts.Count == 1)
            {
                Report.AddFileResult(AutomaticTaskHelper.GetTranslatableFileInProjectPath(CurrentDocument), CurrentDocument.Guid, counts);
            }
            else
            {
                Report.AddMergedFileResults(AutomaticTaskHelper.GetTranslatableFileInProjectPath(CurrentDocument), CurrentDocument.Guid, counts, _fileCounts);
            }

            _batchCounts.Increment(counts);

            base.Complete();
        }
        #endregion Event Handlers

        #region Private methods

        private void AddToParagraphList(IParagraphUnit paragraphUnit)
        {
            _paragraphsWaiting.Add(paragraphUnit);
        }

        /// <summary>
        /// Converts each segment pair in unlocked, non-structure queued paragraphs into an update
        /// item. A pair with non-empty source and target whose confirmation level is enabled
        /// becomes an update; anything else is a context item. Items are flushed to the TM every
        /// 50, and once more at the end.
        /// </summary>
        private void ProcessWaitingParagraphs()
        {
            var translationDirection = new LanguagePair(LanguageDirection.SourceLanguage.CultureInfo, LanguageDirection.TargetLanguage.CultureInfo);

            foreach (var paragraphUnit in _paragraphsWaiting)
            {
                CheckCancel();

                if (paragraphUnit.IsStructure || paragraphUnit.Properties.LockType != LockTypeFlags.Unlocked)
                {
                    continue;
                }

                foreach (var segmentPair in paragraphUnit.SegmentPairs)
                {
                    var updateItem = new UpdateItem();
                    updateItem.IsContext = true;
                    updateItem.SegmentPair = segmentPair;
                    updateItem.TranslationUnit = TUConverter.BuildLinguaTranslationUnit(translationDirection, _documentProperties,
                        _fileProperties, segmentPair, paragraphUnit.Properties, false, false, false);

                    // Pairs that cannot be converted are skipped entirely: they are neither
                    // counted nor buffered.
                    if (updateItem.TranslationUnit == null)
                    {
                        continue;
                    }

                    if (!AutomaticTaskHelper.IsSourceEmpty(segmentPair) && !AutomaticTaskHelper.IsTranslationEmpty(segmentPair))
                    {
                        bool isValidSegment = IsValidSegment(segmentPair.Properties);

                        if (isValidSegment)
                        {
                            updateItem.TranslationUnit.Origin = AutomaticTaskHelper.GetTranslationUnitOrigin(segmentPair.Properties);
                            // The existing hash only matters when an existing TU might be matched;
                            // with AlwaysAddNewTranslation, ProcessBuffer sends 0 anyway.
                            if (_updateTaskSettings.TmImportOptions.Value != TmImportOption.AlwaysAddNewTranslation)
                            {
                                updateItem.TranslationHash = GetTranslationHash(segmentPair.Properties.TranslationOrigin);
                            }
                            // Counts real updates in the current buffer; ProcessBuffer skips the
                            // cascade call while this is zero.
                            _segmentsToUpdate++;
                            updateItem.IsContext = false;
                        }
                    }

                    // Context items are counted now with a null result; update items are counted
                    // after the cascade returns their result.
                    if (updateItem.IsContext)
                    {
                        _currentFileCounts.Increment(null, GetWordCounts(updateItem));
                    }

                    // Will keep just one context segment at a time
                    if (updateItem.IsContext && _updateBuffer.Count > 0 && _updateBuffer[_updateBuffer.Count - 1].IsContext)
                    {
                        // Consecutive context items collapse into the latest one, so [U, C1]
                        // followed by C2 becomes [U, C2] and each update keeps only its nearest
                        // preceding context.
                        _updateBuffer[_updateBuffer.Count - 1] = updateItem;
                    }
                    else
                    {
                        _updateBuffer.Add(updateItem);
                    }

                    if (_updateBuffer.Count >= MaxBufferSize)
                    {
                        ProcessBuffer();
                    }
                }
            }

            // Flushes a partial buffer before output, so the hashes written by ProcessBuffer are
            // already on the segment pairs when the paragraphs move downstream.
            ProcessBuffer();
            OutputParagraphs();
        }

        /// <summary>
        /// Hands every queued paragraph to the next processor in arrival order, then resets the
        /// queue and the waiting segment counter.
        /// </summary>
        private void OutputParagraphs()
        {
            foreach (var paragraphUnit in _paragraphsWaiting)
            {
                Output.ProcessParagraphUnit(paragraphUnit);
            }

            _paragraphsWaiting.Clear();
            _segmentsWaiting = 0;
        }

        /// <summary>
        /// Always resets the update counter. With keepContextSegment true, only the last item
        /// survives and is turned into context, so the next batch still has its preceding segment;
        /// for example, [C, U1, U2] becomes [U2 as context]. With false, the buffer is emptied.
        /// </summary>
        private void ClearBuffer(bool keepContextSegment)
        {
            _segmentsToUpdate = 0;

            if (_updateBuffer.Count == 0)
            {
                return;
            }

            if (keepContextSegment)
            {
                // Keep one segment so we know we were processing context when reached max
                var updateItem = _updateBuffer[_updateBuffer.Count - 1];
                _updateBuffer.Clear();
                updateItem.IsContext = true;
                _updateBuffer.Add(updateItem);
            }
            else
            {
                _updateBuffer.Clear();
            }
        }

        /// <summary>
        /// True only when the segment's confirmation level is one of the levels enabled in the task
        /// settings; these are the same seven levels that SetConfirmationLevels passes to the
        /// import.
        /// </summary>
        private bool IsValidSegment(ISegmentPairProperties segmentProperties)
        {
            CheckCancel();

            bool isValid = false;

            if (_updateTaskSettings.UpdateWithUnspecifiedSegments && segmentProperties.ConfirmationLevel == ConfirmationLevel.Unspecified)
            {
                isValid = true;
            }
            else if (_updateTaskSettings.UpdateWithDraftSegments && segmentProperties.ConfirmationLevel == ConfirmationLevel.Draft)
            {
                isValid = true;
            }
            else if (_updateTaskSettings.UpdateWithTranslatedSegments && segmentProperties.ConfirmationLevel == ConfirmationLevel.Translated)
            {
                isValid = true;
            }
            else if (_updateTaskSettings.UpdateWithApprovedTranslationSegments &&
                     segmentProperties.ConfirmationLevel == ConfirmationLevel.ApprovedTranslation)
            {
                isValid = true;
            }
            else if (_updateTaskSettings.UpdateWithRejectedTranslationSegments &&
                     segmentProperties.ConfirmationLevel == ConfirmationLevel.RejectedTranslation)
            {
                isValid = true;
            }
            else if (_updateTaskSettings.UpdateWithApprovedSignOffSegments &&
                     segmentProperties.ConfirmationLevel == ConfirmationLevel.ApprovedSignOff)
            {
                isValid = true;
            }
            else if (_updateTaskSettings.UpdateWithRejectedSignOffSegments &&
                     segmentProperties.ConfirmationLevel == ConfirmationLevel.RejectedSignOff)
            {
                isValid = true;
            }

            return isValid;
        }

        /// <summary>
        /// Sends the buffer to the cascade as three parallel arrays: translation units, a mask that
        /// is true for updates and false for context, and hashes that are 0 under
        /// AlwaysAddNewTranslation. When there is nothing to update, the buffer is only trimmed to
        /// its last item as context.
        /// </summary>
        private void ProcessBuffer()
        {
            CheckCancel();

            if (_updateBuffer.Count == 0 || _segmentsToUpdate == 0)
            {
                ClearBuffer(true);
                return;
            }

            var translationUnits = new List<TranslationUnit>();
            var updateSegmentPairs = new List<bool>();
            var translationHashes = new List<int>();
            // A new fields processor is built for each batch from the current user ID option and
            // the file-based TM user name.
            var updateTranslationSystemFieldsProcessor = new UpdateTranslationSystemFieldsProcessor(_updateTaskSettings.UseTmUserIdOption.Value,
                _generalTranslationMemorySettings.FileBasedTmUserName.Value);

            foreach (var updateItem in _updateBuffer)
            {
                // Applied to context items as well, since they are sent to the cascade too.
                updateTranslationSystemFieldsProcessor.UpdateTranslationUnitSystemFields(updateItem);
                translationUnits.Add(updateItem.TranslationUnit);
                updateSegmentPairs.Add(!updateItem.IsContext);
                translationHashes.Add(_updateTaskSettings.TmImportOptions.Value == TmImportOption.AlwaysAddNewTranslation ? 0 : updateItem.TranslationHash);
            }

            // The user ID is overridden with the current context user only when the configured
            // file-based TM user name equals the Windows user ID.
            _importSettings.OverrideTuUserIdWithCurrentContextUser = _generalTranslationMemorySettings.FileBasedTmUserName.Value == UserHelper.WindowsUserId;
            _importSettings.UseTmUserIdFromBilingualFile = _updateTaskSettings.UseTmUserIdOption.Value;
            _importSettings.ConfirmationLevels = SetConfirmationLevels();
            var result = _cascade.AddOrUpdateTranslationUnitsMasked(translationUnits.ToArray(), translationHashes.ToArray(), _importSettings, updateSegmentPairs.ToArray());

            // Results are matched to buffer items by index; indexes past the buffer, null results
            // and context items are skipped.
            for (int i = 0; i < result.Count(); ++i)
            {
                var res = result[i];
                if (i >= _updateBuffer.Count || res == null)
                {
                    continue;
                }

                var updateItem = _updateBuffer[i];
                if (updateItem.IsContext)
                {
                    continue;
                }

                // For actions other than Add and Error, the target segment's weak hash is stored
                // as an invariant-culture string on the pair's translation origin, where
                // GetTranslationHash can read it on a later run.
                if (res.Action != Garletor.LanguagePlatform.TranslationMemory.Action.Add && res.Action != Garletor.LanguagePlatform.TranslationMemory.Action.Error &&
                    updateItem.SegmentPair != null)
                {
                    SetTranslationHash(updateItem.SegmentPair.Properties.TranslationOrigin,
                        updateItem.TranslationUnit.TargetSegment.GetWeakHashCode().ToString(
                            System.Globalization.CultureInfo.InvariantCulture));
                }

                if (updateItem.TranslationUnit != null && updateItem.TranslationUnit.SourceSegment != null)
                {
                    _currentFileCounts.Increment(res, GetWordCounts(updateItem));
                }

                // An error result is logged with the message for its error code and the plain
                // source text, and it is still counted above.
                if (res.Action == Garletor.LanguagePlatform.TranslationMemory.Action.Error)
                {
                    LogError(res, updateItem, AutomaticTaskHelper.GetTranslatableFileInProjectPath(CurrentDocument));
                }
            }

            // The last item is kept as context for the next batch.
            ClearBuffer(true);
        }

        /// <summary>
        /// Lists the enabled confirmation levels in a fixed order, and returns null rather than an
        /// empty array when none is enabled.
        /// </summary>
        protected ConfirmationLevel[] SetConfirmationLevels()
        {
            CheckCancel();

            var confirmationLevels = new List<ConfirmationLevel>();
            AddConfirmationLevel(confirmationLevels, _updateTaskSettings.UpdateWithUnspecifiedSegments, ConfirmationLevel.Unspecified);
            AddConfirmationLevel(confirmationLevels, _updateTaskSettings.UpdateWithDraftSegments, ConfirmationLevel.Draft);
            AddConfirmationLevel(confirmationLevels, _updateTaskSettings.UpdateWithTranslatedSegments, ConfirmationLevel.Translated);
            AddConfirmationLevel(confirmationLevels, _updateTaskSettings.UpdateWithApprovedTranslationSegments, ConfirmationLevel.ApprovedTranslation);
            AddConfirmationLevel(confirmationLevels, _updateTaskSettings.UpdateWithRejectedTranslationSegments, ConfirmationLevel.RejectedTranslation);
            AddConfirmationLevel(confirmationLevels, _updateTaskSettings.UpdateWithApprovedSignOffSegments, ConfirmationLevel.ApprovedSignOff);
            AddConfirmationLevel(confirmationLevels, _updateTaskSettings.UpdateWithRejectedSignOffSegments, ConfirmationLevel.RejectedSignOff);

            if (!confirmationLevels.Any())
            {
                return null;
            }

            return confirmationLevels.ToArray();
        }

        private void AddConfirmationLevel(List<ConfirmationLevel> confirmationLevels, bool hasConfirmationLevel, ConfirmationLevel confirmationLevel)
        {
            if (hasConfirmationLevel)
            {
                confirmationLevels.Add(confirmationLevel);
            }
        }

        /// <summary>
        /// Builds an error entry from the error code's description, the file name and the plain
        /// text of the TU's source segment, so it relies on that source segment being present.
        /// </summary>
        private void LogError(ImportResult result, UpdateItem updateItem, string filename)
        {
            var error = new UpdateError
            {
                ErrorMessage = FaultDescription.GetDescriptionFromErrorCode(result.ErrorCode),
                TranslatableFilename = filename,
                SourceSegment = updateItem.TranslationUnit.SourceSegment.ToPlain()
            };

            _errorLog.Add(error);
        }

        /// <summary>
        /// An item without a TU or source segment counts as one segment with no words. Otherwise
        /// missing tokens are produced by the lazy tokenizer and stored on the segment, so later
        /// calls reuse them; the break options come from _wordCountFlags.
        /// </summary>
        private WordCounts GetWordCounts(UpdateItem updateItem)
        {
            if (updateItem.TranslationUnit == null || updateItem.TranslationUnit.SourceSegment == null)
            {
                var counts = new WordCounts();
                counts.Segments += 1;
                return counts;
            }

            var segment = updateItem.TranslationUnit.SourceSegment;

            if (updateItem.TranslationUnit.SourceSegment.Tokens == null)
            {
                segment.Tokens = Tokenizer.Tokenize(segment);
            }

            return new WordCounts(
                segment.Tokens,
                _wordCountFlags.HasFlag(WordCountFlags.BreakOnHyphen),
                _wordCountFlags.HasFlag(WordCountFlags.BreakOnDash),
                _wordCountFlags.HasFlag(WordCountFlags.BreakOnTag),
                _wordCountFlags.HasFlag(WordCountFlags.BreakOnApostrophe));
        }

        /// <summary>
        /// Returns null when the language direction has no TM settings group or that group has no
        /// project settings.
        /// </summary>
        private FieldValues GetProjectSettings(ILanguageDirection languageDirection)
        {
            var translationMemorySettings = languageDirection.Settings.GetSettingsGroup<TranslationMemorySettings>();
            if (translationMemorySettings == null || translationMemorySettings.ProjectSettings == null)
            {
                return null;
            }

            return translationMemorySettings.ProjectSettings.Value;
        }
        #endregion Private methods

        #region Private fields
        /// <summary>
        /// Paragraphs held until the next output, in arrival order, including structure and locked
        /// ones.
        /// </summary>
        private readonly List<IParagraphUnit> _paragraphsWaiting;
        /// <summary>
        /// Source-bearing pairs in unlocked content paragraphs since the last output; compared
        /// against MaxBufferSize.
        /// </summary>
        private int _segmentsWaiting;
        /// <summary>
        /// Items for the next cascade call; after a flush it holds at most the single retained
        /// context item.
        /// </summary>
        private readonly List<UpdateItem> _updateBuffer;
        private int _segmentsToUpdate;
        /// <summary>
        /// Serves as both the waiting-segment threshold and the update buffer size.
        /// </summary>
        private const int MaxBufferSize = 50;
        private readonly ProjectCascade _cascade;
        private readonly TranslationMemoryUpdateTaskSettings _updateTaskSettings;
        private readonly GeneralTranslationMemorySettings _generalTranslationMemorySettings;
        /// <summary>
        /// Created on the first Initialize call and shared by every later document and batch.
        /// </summary>
        private ImportSettings _importSettings;
        /// <summary>
        /// Completed file counts for the current document; cleared in Initialize.
        /// </summary>
        private readonly List<UpdateTmFileCounts> _fileCounts;
        private readonly UpdateTmFileCounts _currentFileCounts;
        /// <summary>
        /// Totals across every document this processor has completed.
        /// </summary>
        private readonly UpdateTmCounts _batchCounts;

        /// <summary>
        /// Keeps BreakOnTag unless the constructor finds a translation memory in the cascade.
        /// </summary>
        private readonly WordCountFlags _wordCountFlags = WordCountFlags.BreakOnTag;

        private readonly List<UpdateError> _errorLog;
        /// <summary>
        /// Volatile so that a Cancel call from another thread is seen by CheckCancel.
        /// </summary>
        private volatile bool _cancelRequested;

        private Tokenizer _tokenizer;
        private TokenizerSetup _tokenizerSetup;

        private IDocumentProperties _documentProperties;
        private IFileProperties _fileProperties;
        #endregion Private fields

        /// <summary>
        /// Supplies the stored hash of a segment's current translation for matching against
        /// existing TUs.
        /// </summary>
        protected abstract int GetTranslationHash(FileTypeSupport.Framework.NativeApi.ITranslationOrigin translationOrigin);

        /// <summary>
        /// Stores the target hash after a successful non-Add import.
        /// </summary>
        protected abstract void SetTranslationHash(FileTypeSupport.Framework.NativeApi.ITranslationOrigin translationOrigin, string hashValue);

        #region Public methods

        /// <summary>
        /// Only sets the flag; the work stops at the next CheckCancel.
        /// </summary>
        public virtual void Cancel()
        {
            _cancelRequested = true;
        }

        /// <summary>
        /// Called throughout the processing steps, so cancellation surfaces as a CancelException at
        /// the next check point.
        /// </summary>
        protected virtual void CheckCancel()
        {
            if (_cancelRequested)
            {
                throw new CancelException();
            }
        }

        protected virtual bool CanIncrementUsageCount()
        {
            return false;
        }

        /// <summary>
        /// Adds the accumulated batch counts to the report; it does nothing when no report is set.
        /// </summary>
        public void FinaliseReport()
        {
            Report?.AddBatchResult(_batchCounts);
        }

        #endregion Public methods
    }
}
