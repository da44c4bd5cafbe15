/*
 * Runs an automatic translation pass over a bilingual document and tallies what happened to each
 * segment. The framework first calls Initialize, then SetFileProperties for each file section,
 * then ProcessParagraphUnit for each paragraph, then FileComplete, and finally Complete. For each
 * unlocked segment, ProcessParagraphUnit reads the lookup's search results and picks a count
 * bucket: Unchanged, Inserted, Updated or CopySource. When it applies a match, it rewrites the
 * target and the segment's translation origin, confirmation level and lock state. The per-section
 * buckets in TranslateCounts are reused for every section and snapshotted into FileCounts when a
 * section ends. Complete reports lookup messages and repairs missing document languages.
 */
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.AutomaticTasks.Helpers;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.TaskImplementation;
using Garletor.ProjectApi.Translation;
using Garletor.ProjectApi.Translation.Api;
using Garletor.ProjectApi.Translation.FuzzyMatchRepair;
using Garletor.TranslationResourcesApi.TM.Common;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NativeApi = Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.ProjectApi.AutomaticTasks.Translate
{
    /// <summary>
    /// Processes bilingual content in place. It reads matches from TranslationMemoryLookup, which
    /// must be set before any paragraph arrives, and writes translations, segment properties and
    /// word counts.
    /// </summary>
    public class TranslateContentProcessor : AbstractBilingualFileTypeComponent, IBilingualContentHandler
    {
        private readonly ITranslatableFile _translatableFile;
        private readonly TranslateTaskSettings _translateSettings;
        /// <summary>
        /// Holds one snapshot of counts per completed file section, appended by FileComplete in
        /// section order.
        /// </summary>
        private readonly List<FileTranslateCounts> _fileCounts;
        /// <summary>
        /// A single counts object reused for every file section. SetFileProperties resets it when a
        /// section starts, and FileComplete stores a new object built from it.
        /// </summary>
        private readonly FileTranslateCounts _currentFileCounts;
        private IDocumentProperties _documentProperties;
        /// <summary>
        /// Holds the file properties of each section start, kept so that Complete can fill in
        /// missing languages on all of them.
        /// </summary>
        private readonly List<IFileProperties> _fileProperties;
        /// <summary>
        /// Holds the most recent file properties, which FileComplete uses to test whether a section
        /// has ended.
        /// </summary>
        private IFileProperties _fileInfo;
        /// <summary>
        /// Set only when a translation or a source copy is written into a target. Complete calls
        /// UpdateLanguageProperties only if this is true.
        /// </summary>
        private bool _isDocumentChanged;
        /// <summary>
        /// Marked volatile because Cancel may set it from another thread while processing is
        /// running on this one.
        /// </summary>
        private volatile bool _cancelled;
        private readonly ITranslationMemoryLookupContentProcessor _translationMemoryLookupContentProcessor;
        private MessageProcessorHelper _messageHelper;
        /// <summary>
        /// Set when a lookup returns search results with an empty Results list. Complete then
        /// forwards the lookup processor's messages.
        /// </summary>
        private bool _searchResultsHasErrors;

        internal TranslateContentProcessor(IExecutingTaskFile executingTaskFile, ITranslationMemoryLookupContentProcessor translationMemoryLookupContentProcessor)
        {
            _translatableFile = executingTaskFile.TranslatableFile;
            _translateSettings = _translatableFile.Settings.GetSettingsGroup<TranslateTaskSettings>();
            _fileCounts = new List<FileTranslateCounts>();
            _currentFileCounts = new FileTranslateCounts();
            _fileProperties = new List<IFileProperties>();
            _translationMemoryLookupContentProcessor = translationMemoryLookupContentProcessor;
            ExecutingTaskFile = executingTaskFile;
            _searchResultsHasErrors = false;
        }

        /// <summary>
        /// True once any segment's search results came back with no entries. The flag is never
        /// cleared, not even by Initialize.
        /// </summary>
        internal bool HasErrors
        {
            get
            {
                return _searchResultsHasErrors;
            }
        }

        internal List<IFileProperties> FileProperties
        {
            get
            {
                return _fileProperties;
            }
        }

        public ITranslatableFile TranslatableFile
        {
            get
            {
                return _translatableFile;
            }
        }

        #region IContentHandler Members

        public ITranslationMemoryLookup TranslationMemoryLookup { get; set; }

        public IFileTypeManager FilterManager { get; set; }

        public bool IsItdFile { get; set; }

        public IExecutingTaskFile ExecutingTaskFile { get; set; }

        public List<FileTranslateCounts> FileCounts
        {
            get { return _fileCounts; }
        }

        /// <summary>
        /// Starts a new document. It clears the per-section snapshots, the section list and the
        /// changed flag, but keeps the error flag and _currentFileCounts, which is reset only at a
        /// section start.
        /// </summary>
        public void Initialize(IDocumentProperties documentInfo)
        {
            _fileCounts.Clear();
            _documentProperties = documentInfo;
            _fileProperties.Clear();
            _isDocumentChanged = false;
        }

        /// <summary>
        /// Only a section start resets the running counts and records the section. The file name
        /// comes from the number of sections completed so far, so the first section uses index 0,
        /// the second uses 1, and so on.
        /// </summary>
        public void SetFileProperties(IFileProperties fileInfo)
        {
            _fileInfo = fileInfo;
            if (_fileInfo.IsStartOfFileSection())
            {
                _currentFileCounts.Reset();
                _currentFileCounts.Filename = AutomaticTaskHelper.GetTranslatableFileInProjectPath(_translatableFile, _fileCounts.Count);
                _fileProperties.Add(fileInfo);
            }
        }

        #endregion

        /// <summary>
        /// Called between expensive steps so that a Cancel request stops work by throwing
        /// CancelException, which leaves the current paragraph unfinished.
        /// </summary>
        private void CheckCancel()
        {
            if (_cancelled)
            {
                throw new CancelException();
            }
        }

        /// <summary>
        /// Decides the outcome for each segment in an unlocked, non-structure paragraph and adds
        /// that segment's counts to the chosen bucket. A null paragraph returns without work, but a
        /// missing lookup throws first.
        /// </summary>
        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            CheckCancel();

            if (this.TranslationMemoryLookup == null)
            {
                throw new AutomaticTaskException("Invalid TranslationMemoryLookup");
            }

            if (paragraphUnit == null)
                return;

            if (paragraphUnit.IsStructure)
                return;

            if (paragraphUnit.Properties.LockType != Garletor.FileTypeSupport.Framework.NativeApi.LockTypeFlags.Unlocked)
                return;

            // Remembered because a paragraph with exactly one segment can use the paragraph's own
            // SourceCount for its word and character totals.
            bool paragraphUnitHasOneSegment = paragraphUnit.SegmentPairs.Count() == 1;
            foreach (ISegmentPair segmentPair in paragraphUnit.SegmentPairs)
            {
                CheckCancel();

                int fragmentMatchRepairWords = 0;
                bool fromRejectedVersion;
                // Results are keyed by paragraph and segment id. The out flag tells whether the
                // match was found for the version of the text with track changes rejected.
                SearchResults searchResults = TranslationMemoryLookup.GetSearchResults(paragraphUnit.Properties.ParagraphUnitId, segmentPair.Properties.Id, out fromRejectedVersion);
                ICountDataExtended updateCategory = null;
                // Segments with null search results are skipped entirely and add nothing to any
                // bucket.
                if (searchResults != null)
                {
                    if (searchResults.Results.Count == 0)
                    {
                        _searchResultsHasErrors = true;
                    }

                    // A "document-match" origin is treated as a perfect match. Such a segment is
                    // kept, as is a locked one, unless the overwrite mode is Always and
                    // perfect-match overwriting is switched on.
                    bool isPerfectMatch = segmentPair.Properties.TranslationOrigin != null && segmentPair.Properties.TranslationOrigin.OriginType == "document-match";
                    bool overwriteMtAndTmPerfectMatch = (TranslationUpdateMode)_translateSettings.TranslationOverwriteMode == TranslationUpdateMode.Always && _translateSettings.OverwritePerfectMatch;
                    // Trace: a locked segment with a 90% origin is Unchanged. A perfect-match
                    // segment under OnlyEmpty is Unchanged. A locked perfect-match segment under
                    // Always with OverwritePerfectMatch falls through and can be retranslated.
                    if ((segmentPair.Properties.IsLocked && (!isPerfectMatch || !overwriteMtAndTmPerfectMatch)) || (isPerfectMatch && !overwriteMtAndTmPerfectMatch))
                    {
                        updateCategory = _currentFileCounts.Unchanged;
                    }
                    if (updateCategory == null && searchResults.Count > 0)
                    {
                        bool translationApplied = false;
                        // Only the top result is scored. Its match value is compared with the
                        // minimum score in the settings, for example 70.
                        SearchResult searchResult = searchResults[0];// the first result is the best result
                        int bestMatchPercent = searchResult.ScoringResult.Match;
                        CheckCancel();

                        // An exact match found in the rejected-track-changes version is accepted
                        // even when its score is below the minimum.
                        if (bestMatchPercent >= _translateSettings.MinimumMatchScore ||
                            (fromRejectedVersion && searchResult.ScoringResult.IsExactMatch))
                        {
                            // Confirmed segments are overwritten only in Always mode. Otherwise
                            // they are counted as Unchanged whatever the match quality.
                            if (AutomaticTaskHelper.IsSegmentConfirmed(segmentPair.Properties))
                            {
                                if ((TranslationUpdateMode)_translateSettings.TranslationOverwriteMode == TranslationUpdateMode.Always)
                                {
                                    updateCategory = _currentFileCounts.Updated;
                                    translationApplied = true;
                                }
                                else
                                {
                                    updateCategory = _currentFileCounts.Unchanged;
                                }
                            }
                            else if (AutomaticTaskHelper.IsTranslationEmpty(segmentPair))
                            {
                                updateCategory = _currentFileCounts.Inserted;
                                translationApplied = true;
                            }
                            else if ((TranslationUpdateMode)_translateSettings.TranslationOverwriteMode == TranslationUpdateMode.OnlyEmpty && !AutomaticTaskHelper.IsTranslationEmpty(segmentPair))
                            {
                                updateCategory = _currentFileCounts.Unchanged;
                            }
                            else if ((TranslationUpdateMode)_translateSettings.TranslationOverwriteMode == TranslationUpdateMode.Always)
                            {
                                updateCategory = _currentFileCounts.Updated;
                                translationApplied = true;
                            }
                            else if ((TranslationUpdateMode)_translateSettings.TranslationOverwriteMode == TranslationUpdateMode.UpdateFuzzyMatches && IsBetterMatch(searchResult.ScoringResult, segmentPair.Properties.TranslationOrigin))
                            {
                                updateCategory = _currentFileCounts.Updated;
                                translationApplied = true;
                            }
                            else
                            {
                                updateCategory = _currentFileCounts.Unchanged;
                            }

                        }
                        else if (IsMachineTranslationResult(searchResult))
                        {
                            if ((NoTranslationMemoryMatchFoundAction)_translateSettings.NoTranslationMemoryMatchFoundAction == NoTranslationMemoryMatchFoundAction.LeaveTargetSegment && IsUntranslated(segmentPair))
                            {
                                updateCategory = _currentFileCounts.Updated;
                                translationApplied = true;
                            }
                        }

                        if (translationApplied)
                        {
                            CheckCancel();

                            // The applied content is fetched separately from the search result. A
                            // null return sends the segment to the copy-source fallback.
                            ISegment translatedSegment = TranslationMemoryLookup.GetBestTranslation(paragraphUnit.Properties.ParagraphUnitId, segmentPair.Properties.Id);
                            if (translatedSegment != null)
                            {
                                // A perfect-match segment whose target already equals the best
                                // translation element by element is left untouched and counted as
                                // Unchanged, so the document is not marked changed.
                                if (IsTranslationPerfectMatch(segmentPair.Properties.TranslationOrigin) && AreTranslationsIdentical(segmentPair.Target, translatedSegment))
                                {
                                    updateCategory = _currentFileCounts.Unchanged;
                                }
                                else
                                {
                                    ApplyTranslation(segmentPair, searchResult, translatedSegment, fromRejectedVersion, ref fragmentMatchRepairWords);
                                    _isDocumentChanged = true;
                                }
                            }
                            else
                            {
                                updateCategory = null;// no translation found, so try copying source to target
                            }

                        }
                    }

                    // This fallback covers four cases: no usable result, a rejected low score, a
                    // machine translation not applied, and no best translation returned. It copies
                    // the source only when that action is set and the target is empty.
                    if (updateCategory == null)
                    {
                        if ((NoTranslationMemoryMatchFoundAction)_translateSettings.NoTranslationMemoryMatchFoundAction == NoTranslationMemoryMatchFoundAction.CopySourceToTargetLanguage && AutomaticTaskHelper.IsTranslationEmpty(segmentPair))
                        {
                            CopySourceToTarget(segmentPair);
                            updateCategory = _currentFileCounts.CopySource;
                            _isDocumentChanged = true;
                        }
                        else
                        {
                            updateCategory = _currentFileCounts.Unchanged;
                        }
                    }

                    // A single-segment paragraph with a native SourceCount takes words or
                    // characters from it, depending on the count unit. The other measure comes
                    // from the search results, and segments, placeables and tags are recorded as
                    // 0. For example, a count of 12 words gives words=12 and characters from the
                    // lookup.
                    if (paragraphUnitHasOneSegment && paragraphUnit.Properties.SourceCount != null)
                    {
                        NativeApi.SourceCount sourceCount = paragraphUnit.Properties.SourceCount;

                        CountDataExtended countData =
                           new CountDataExtended(
                             0,
                             sourceCount.Unit == NativeApi.SourceCount.CountUnit.Words ? Convert.ToInt32(sourceCount.Value) : searchResults.SourceWordCounts.Words,
                             sourceCount.Unit == NativeApi.SourceCount.CountUnit.Characters ? Convert.ToInt32(sourceCount.Value) : searchResults.SourceWordCounts.Characters,
                             0,
                             0,
                             fragmentMatchRepairWords,
                             0,
                             0);
                        UpdateCategory(updateCategory, countData);
                    }
                    else
                    {
                        // Otherwise all totals come from the search results. In both branches the
                        // repaired-word count comes from ApplyTranslation, which stays 0 when no
                        // fuzzy-match-repair metadata was present.
                        CountDataExtended countData =
                            new CountDataExtended(
                              searchResults.SourceWordCounts.Segments,
                              searchResults.SourceWordCounts.Words,
                              searchResults.SourceWordCounts.Characters,
                              searchResults.SourceWordCounts.Placeables,
                              searchResults.SourceWordCounts.Tags,
                              fragmentMatchRepairWords,
                              0,
                              0);
                        UpdateCategory(updateCategory, countData);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one segment's counts to the chosen bucket. It is virtual so a derived processor can
        /// change how buckets are updated.
        /// </summary>
        protected virtual void UpdateCategory(ICountDataExtended updateCategory, CountDataExtended countDataExtended)
        {
            updateCategory.Increment(countDataExtended);
        }

        /// <summary>
        /// Classic, adaptive and neural machine translation origins all count as machine
        /// translation. A result with no memory translation unit never does.
        /// </summary>
        private bool IsMachineTranslationResult(SearchResult result)
        {
            return result.MemoryTranslationUnit != null
                && (result.MemoryTranslationUnit.Origin == TranslationUnitOrigin.MachineTranslation
                || result.MemoryTranslationUnit.Origin == TranslationUnitOrigin.AdaptiveMachineTranslation
                || result.MemoryTranslationUnit.Origin == TranslationUnitOrigin.Nmt);
        }

        /// <summary>
        /// Returns true when there is no current origin or when the new score is higher, for
        /// example 92 against a recorded 85. At equal scores of 100 or more, it is true only if the
        /// new result has a source-and-target context match and the recorded origin lacks one.
        /// </summary>
        private bool IsBetterMatch(ScoringResult bestMatchScoringResult, NativeApi.ITranslationOrigin currentScoringProperties)
        {
            if (null == currentScoringProperties || bestMatchScoringResult.Match > currentScoringProperties.MatchPercent)
            {
                return true;
            }

            if (bestMatchScoringResult.Match == currentScoringProperties.MatchPercent && bestMatchScoringResult.Match >= 100 &&
                bestMatchScoringResult.TextContextMatch == TextContextMatch.SourceTargetMatch && currentScoringProperties.TextContextMatchLevel != NativeApi.TextContextMatchLevel.SourceAndTarget)
            {
                return true;
            }

            return false;
        }

        private bool IsTranslationPerfectMatch(NativeApi.ITranslationOrigin translationOrigin)
        {
            return translationOrigin != null && translationOrigin.OriginType == "document-match";
        }

        /// <summary>
        /// Compares the element counts first, so the indexed loop below never reads past the end of
        /// the shorter segment.
        /// </summary>
        private bool AreTranslationsIdentical(ISegment originalTargetElements, ISegment bestTranslationElements)
        {
            return originalTargetElements.Count == bestTranslationElements.Count
                   && AreTranslatedElementsIdentical(originalTargetElements, bestTranslationElements);
        }

        private bool AreTranslatedElementsIdentical(ISegment originalTargetElements, ISegment bestTranslationElements)
        {
            for (int i = 0; i < originalTargetElements.Count; ++i)
            {
                // Relies on each markup element's Equals override, so two separately built but
                // equal elements count as identical.
                if (!originalTargetElements[i].Equals(bestTranslationElements[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A segment has track changes if any nested sub-item is a revision marker.
        /// </summary>
        private bool HasTrackChange(ISegment segment)
        {
            return segment.AllSubItems.OfType<IRevisionMarker>().Any();
        }

        /// <summary>
        /// Returns true when there are no properties or no origin, when the origin type is missing,
        /// or when the origin type is "not-translated" or "source" in any letter case. A draft or
        /// unspecified 0% interactive origin also counts as untranslated: in an ITD file it always
        /// does, and elsewhere only when the target has no sub-items. Any other origin returns
        /// false.
        /// </summary>
        private bool IsUntranslated(ISegmentPair segmentPair)
        {
            NativeApi.ISegmentPairProperties props = segmentPair.Properties;
            if (props != null)
            {
                if (props.TranslationOrigin != null && props.TranslationOrigin.OriginType != null
                    && !props.TranslationOrigin.OriginType.Equals("not-translated", StringComparison.InvariantCultureIgnoreCase)
                    && !props.TranslationOrigin.OriginType.Equals("source", StringComparison.InvariantCultureIgnoreCase)
                )
                {
                    if (!((props.ConfirmationLevel == ConfirmationLevel.Draft || props.ConfirmationLevel == ConfirmationLevel.Unspecified)
                        && this.IsItdFile && props.TranslationOrigin.MatchPercent == 0 && props.TranslationOrigin.OriginType.Equals("Interactive", StringComparison.InvariantCultureIgnoreCase)))
                    {
                        if ((props.ConfirmationLevel == ConfirmationLevel.Draft || props.ConfirmationLevel == ConfirmationLevel.Unspecified)
                            && props.TranslationOrigin.MatchPercent == 0
                            && segmentPair.Properties.TranslationOrigin.OriginType.Equals("interactive", StringComparison.InvariantCultureIgnoreCase))
                        {
                            return !segmentPair.Target.AllSubItems.Any();
                        }
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Writes the best translation into the target after updating the segment's properties.
        /// Track-change state in the source decides whether each element is added plainly or
        /// wrapped in a revision.
        /// </summary>
        private void ApplyTranslation(ISegmentPair segmentPair, SearchResult searchResult, IEnumerable<IAbstractMarkupData> translatedSegment, bool fromRejectedVersion, ref int fragmentMatchRepairWords)
        {
            try
            {
                // Both emptiness checks are read before the target is cleared and the properties
                // are changed, because the revision choice below depends on them.
                bool sourceSegmentEmptyAfterAccepted = segmentPair.Source.IsSegmentEmptyAfterAccepted();
                bool sourceSegmentEmptyAfterRejected = segmentPair.Source.IsSegmentEmptyAfterRejected();

                UpdateSegmentProperties(segmentPair, searchResult, fromRejectedVersion, sourceSegmentEmptyAfterRejected);
                segmentPair.Target.Clear();
                foreach (IAbstractMarkupData markupData in translatedSegment)
                {
                    // For a match taken from the rejected version whose source disappears once
                    // changes are accepted, the new text is added as a deletion. If the source is
                    // empty only when changes are rejected, it is added as an insertion.
                    if (fromRejectedVersion && sourceSegmentEmptyAfterAccepted)
                    {
                        AddRevisiontoTarget(segmentPair, markupData, RevisionType.Delete);
                    }
                    else if (sourceSegmentEmptyAfterRejected)
                    {
                        AddRevisiontoTarget(segmentPair, markupData, RevisionType.Insert);
                    }
                    else
                    {
                        // Elements are cloned so that the target does not share nodes with the
                        // lookup's segment.
                        segmentPair.Target.Add((IAbstractMarkupData)markupData.Clone());
                    }
                }

                // The repair flag is stored on the origin. The repaired word count is passed back
                // through the ref parameter for the Updated bucket.
                if (searchResult.MetaData != null && searchResult.MetaData.ContainsKey(TranslationConstants.FuzzyMatchRepair))
                {
                    segmentPair.Properties.TranslationOrigin.SetMetaData(TranslationConstants.FuzzyMatchRepair, "true");
                    MatchRepairWordCounts matchRepairWordCounts = MatchRepairUtil.GetMatchRepairWordCounts(searchResult);
                    if (matchRepairWordCounts != null)
                    {
                        fragmentMatchRepairWords = matchRepairWordCounts.RepairedWordCount;
                    }
                }
            }
            catch (CancelException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new AutomaticTaskException(StringResources.ErrorApplyingTranslation, e);
            }
        }

        /// <summary>
        /// Each element gets its own revision marker, credited to the current OS user name and the
        /// local time.
        /// </summary>
        private void AddRevisiontoTarget(ISegmentPair segmentPair, IAbstractMarkupData markupData, RevisionType revisionType)
        {
            IRevisionProperties revProps = ItemFactory.PropertiesFactory.CreateRevisionProperties(revisionType);
            revProps.Author = System.Environment.UserName;
            revProps.Date = DateTime.Now;
            IRevisionMarker revisionMarker = ItemFactory.CreateRevision(revProps);
            revisionMarker.Add((IAbstractMarkupData)markupData.Clone());
            segmentPair.Target.Add(revisionMarker);
        }

        private void UpdateSegmentProperties(ISegmentPair segmentPair, SearchResult searchResult, bool fromRejectedVersion, bool emptySourceAfterTrackChangesRejected)
        {
            CheckCancel();

            // An existing origin is reused. Its pre-adaptation origin and any earlier repair flag
            // are cleared so that a repeated run does not keep stale data.
            if (segmentPair.Properties.TranslationOrigin == null)
            {
                segmentPair.Properties.TranslationOrigin = ItemFactory.CreateTranslationOrigin();
            }
            else
            {
                segmentPair.Properties.TranslationOrigin.OriginBeforeAdaptation = null;
                // remove fuzzy match repair tag in case the translation is repaired again
                if (segmentPair.Properties.TranslationOrigin.MetaDataContainsKey(TranslationConstants.FuzzyMatchRepair))
                {
                    segmentPair.Properties.TranslationOrigin.RemoveMetaData(TranslationConstants.FuzzyMatchRepair);
                }

            }
            segmentPair.Properties.TranslationOrigin.OriginType = AutomaticTaskHelper.GetTranslationOriginString(searchResult.MemoryTranslationUnit.Origin);
            segmentPair.Properties.TranslationOrigin.OriginSystem = TranslationMemoryLookup.GetTranslationProviderName(searchResult);
            // The origin records type, provider, score and context levels from the applied result.
            // The lock is then released, and the rules below may set it again.
            segmentPair.Properties.TranslationOrigin.MatchPercent = (byte)searchResult.ScoringResult.Match;
            segmentPair.Properties.TranslationOrigin.IsStructureContextMatch = searchResult.ScoringResult.IsStructureContextMatch;
            segmentPair.Properties.TranslationOrigin.TextContextMatchLevel = (NativeApi.TextContextMatchLevel)searchResult.ScoringResult.TextContextMatch;
            segmentPair.Properties.IsLocked = false;

            bool hasTrackChange;

            // Only translation memory results carry creation and change users and dates, which are
            // copied into the origin's metadata.
            if (searchResult.MemoryTranslationUnit.Origin == TranslationUnitOrigin.TM)
            {
                NativeApi.ITranslationOrigin translationOrigin = segmentPair.Properties.TranslationOrigin;

                // ToString with this provider uses the general format. That is the short date
                // pattern shown here followed by the long time pattern, which a new
                // DateTimeFormatInfo sets to invariant HH:mm:ss.
                DateTimeFormatInfo dateTimeFormat = new DateTimeFormatInfo()
                {
                    ShortDatePattern = "MM/dd/yyyy",
                    ShortTimePattern = "HH:mm:ss",

                };
                translationOrigin.SetMetaData("created_by", searchResult.MemoryTranslationUnit.SystemFields.CreationUser);
                translationOrigin.SetMetaData("created_on", searchResult.MemoryTranslationUnit.SystemFields.CreationDate.ToString(dateTimeFormat));

                translationOrigin.SetMetaData("modified_on", searchResult.MemoryTranslationUnit.SystemFields.ChangeDate.ToString(dateTimeFormat));
                translationOrigin.SetMetaData("last_modified_by", searchResult.MemoryTranslationUnit.SystemFields.ChangeUser);
            }

            if (fromRejectedVersion)
            {
                TranslationOriginUtil.SetRejectedVersion(segmentPair.Properties.TranslationOrigin);
            }

            if (emptySourceAfterTrackChangesRejected)
            {
                TranslationOriginUtil.SetNewSegmentInserted(segmentPair.Properties.TranslationOrigin);
            }

            // Stores a hash of the memory target for exact matches. It is stored when the penalty
            // list is null, when the list does not hold exactly one penalty, or when a
            // tag-mismatch penalty is present. A single penalty of any other type prevents it.
            if (searchResult.ScoringResult.IsExactMatch)
            {
                if (null == searchResult.ScoringResult.AppliedPenalties ||
                   (null != searchResult.ScoringResult.AppliedPenalties &&
                   searchResult.ScoringResult.AppliedPenalties.Count != 1 ||
                   (null != searchResult.ScoringResult.FindPenalty(Garletor.LanguagePlatform.TranslationMemory.PenaltyType.TagMismatch))))
                    SetTranslationHash(segmentPair.Properties.TranslationOrigin, searchResult);
            }

            CheckCancel();

            //does this segment contain track changes?
            hasTrackChange = HasTrackChange(segmentPair.Source);

            // Only a 100% result that is not from machine translation counts as exact. Everything
            // else becomes Draft.
            bool isExact = searchResult.MemoryTranslationUnit.Origin != TranslationUnitOrigin.MachineTranslation
                && searchResult.MemoryTranslationUnit.Origin != TranslationUnitOrigin.AdaptiveMachineTranslation
                && searchResult.MemoryTranslationUnit.Origin != TranslationUnitOrigin.Nmt
                && segmentPair.Properties.TranslationOrigin.MatchPercent == 100;

            // Confirmation and locking follow separate settings for context matches and plain
            // exact matches. Track changes in the source always keep the segment at Draft and
            // unlocked.
            if (isExact)
            {
                if (segmentPair.Properties.TranslationOrigin.TextContextMatchLevel == NativeApi.TextContextMatchLevel.SourceAndTarget)
                {
                    if (_translateSettings.ConfirmAfterApplyingInContextExactMatch)
                        segmentPair.Properties.ConfirmationLevel = hasTrackChange ? ConfirmationLevel.Draft : ConfirmationLevel.Translated;
                    else
                        segmentPair.Properties.ConfirmationLevel = ConfirmationLevel.Draft;

                    if (_translateSettings.LockContextMatchSegments && !hasTrackChange)
                        segmentPair.Properties.IsLocked = true;
                }
                else
                {
                    if (_translateSettings.ConfirmAfterApplyingExactMatch)
                        segmentPair.Properties.ConfirmationLevel = hasTrackChange ? ConfirmationLevel.Draft : ConfirmationLevel.Translated;
                    else
                        segmentPair.Properties.ConfirmationLevel = ConfirmationLevel.Draft;

                    if (_translateSettings.LockExactMatchSegments && !hasTrackChange)
                        segmentPair.Properties.IsLocked = true;
                }
            }
            else
            {
                segmentPair.Properties.ConfirmationLevel = ConfirmationLevel.Draft;
            }
        }

        /// <summary>
        /// The weak hash is written in invariant culture so that the stored text does not depend on
        /// the machine's locale. The project-level hash metadata is then removed.
        /// </summary>
        private void SetTranslationHash(NativeApi.ITranslationOrigin translationOrigin, SearchResult searchResult)
        {
            translationOrigin.OriginalTranslationHash =
                searchResult.MemoryTranslationUnit.TargetSegment.GetWeakHashCode().ToString(CultureInfo.InvariantCulture);

            translationOrigin.RemoveMetaData("GARLETOR:ProjectTranslationHash");
        }

        /// <summary>
        /// Rebuilds the source content through the collector into a new segment and moves its items
        /// into the cleared target. It then gives the segment a fresh origin of type "source",
        /// which IsUntranslated later still treats as untranslated.
        /// </summary>
        private void CopySourceToTarget(ISegmentPair segmentPair)
        {
            try
            {
                CopySourceToTargetCollector copySourceToTargetCollector = new CopySourceToTargetCollector();
                ISegment targetSegment = copySourceToTargetCollector.CopySourceToTarget(segmentPair.Source);

                segmentPair.Target.Clear();

                targetSegment.MoveAllItemsTo(segmentPair.Target);

                segmentPair.Properties.TranslationOrigin = ItemFactory.CreateTranslationOrigin();
                segmentPair.Properties.TranslationOrigin.OriginType = "source";
            }
            catch (Exception e)
            {
                throw new AutomaticTaskException(StringResources.ErrorCopyingSourceToTarget, e);
            }

        }

        /// <summary>
        /// Snapshots the running counts only at the end of a section, so a document split across
        /// several calls yields one entry per section.
        /// </summary>
        public void FileComplete()
        {
            if (_fileInfo.IsEndOfFileSection())
            {
                FileTranslateCounts fileCounts = new FileTranslateCounts(_currentFileCounts);
                _fileCounts.Add(fileCounts);
            }
        }

        /// <summary>
        /// Forwards lookup messages only when some segment had empty results and there are
        /// messages. The message helper is created once and reused on later calls.
        /// </summary>
        public void Complete()
        {
            // Report the messages so the user is notified about issues during the translation process
            if (HasErrors == true && _translationMemoryLookupContentProcessor.Messages.Any())
            {
                if (_messageHelper == null)
                {
                    _messageHelper = new MessageProcessorHelper(this.ExecutingTaskFile, StringResources.TranslateReport_Name);
                }
                _messageHelper.ReportMessage(_translationMemoryLookupContentProcessor.Messages);
            }

            // Languages are repaired only when a translation or source copy was written.
            if (_isDocumentChanged)
            {
                UpdateLanguageProperties();
            }
        }

        /// <summary>
        /// The document properties and some file properties does not have the CultureInfo associated with
        /// the language map properties. This fixes this issue and initializes the CultureInfo
        /// </summary>
        private void UpdateLanguageProperties()
        {
            // if the source language doesn't have the CultureInfo set it does not match the project file's 
            // source language, then update it to the project languages.
            if (_documentProperties.SourceLanguage == null || _documentProperties.SourceLanguage.CultureInfo == null)
            {
                // Missing languages, or languages without CultureInfo, on the document and on
                // every recorded section are replaced with the project file's language direction.
                _documentProperties.SourceLanguage = TranslatableFile.LanguageDirection.SourceLanguage;
            }

            if (_documentProperties.TargetLanguage == null || _documentProperties.TargetLanguage.CultureInfo == null)
            {
                _documentProperties.TargetLanguage = TranslatableFile.LanguageDirection.TargetLanguage;
            }

            foreach (IFileProperties fileProperties in _fileProperties)
            {
                if (fileProperties.FileConversionProperties.SourceLanguage == null || fileProperties.FileConversionProperties.SourceLanguage.CultureInfo == null)
                {
                    fileProperties.FileConversionProperties.SourceLanguage = TranslatableFile.LanguageDirection.SourceLanguage;
                }

                if (fileProperties.FileConversionProperties.TargetLanguage == null || fileProperties.FileConversionProperties.TargetLanguage.CultureInfo == null)
                {
                    fileProperties.FileConversionProperties.TargetLanguage = TranslatableFile.LanguageDirection.TargetLanguage;
                }
            }
        }

        /// <summary>
        /// Only sets the flag. Work stops at the next CheckCancel, which throws CancelException.
        /// </summary>
        public void Cancel()
        {
            _cancelled = true;
        }
    }

    /// <summary>
    /// Groups four count buckets for the possible segment outcomes and can sum or reset them as a
    /// set.
    /// </summary>
    public class TranslateCounts
    {
        private ICountDataExtended _copySource;
        private ICountDataExtended _unchanged;
        private ICountDataExtended _inserted;
        private ICountDataExtended _updated;

        public TranslateCounts()
        {
            _copySource = new CountDataExtended();
            _unchanged = new CountDataExtended();
            _inserted = new CountDataExtended();
            _updated = new CountDataExtended();
        }

        public ICountDataExtended CopySource
        {
            get
            {
                return _copySource;
            }
            set
            {
                _copySource = value;
            }
        }

        public ICountDataExtended Unchanged
        {
            get
            {
                return _unchanged;
            }
            set
            {
                _unchanged = value;
            }
        }

        public ICountDataExtended Inserted
        {
            get
            {
                return _inserted;
            }
            set
            {
                _inserted = value;
            }
        }

        public ICountDataExtended Updated
        {
            get
            {
                return _updated;
            }
            set
            {
                _updated = value;
            }
        }

        /// <summary>
        /// Builds a new sum on every read, so changing the returned object leaves the buckets
        /// unchanged.
        /// </summary>
        public ICountDataExtended Total
        {
            get
            {
                CountDataExtended countData = new CountDataExtended();
                countData.Increment(_copySource);
                countData.Increment(_unchanged);
                countData.Increment(_inserted);
                countData.Increment(_updated);
                return countData;
            }
        }

        /// <summary>
        /// Resets each bucket in place, so references already handed out, such as an updateCategory
        /// being incremented, stay valid.
        /// </summary>
        public void Reset()
        {
            _copySource.Reset();
            _unchanged.Reset();
            _inserted.Reset();
            _updated.Reset();
        }

        /// <summary>
        /// Adds another set of counts bucket by bucket, for example to add one file's counts to a
        /// running total.
        /// </summary>
        internal void Increment(TranslateCounts translateCounts)
        {
            _copySource.Increment(translateCounts.CopySource);
            _unchanged.Increment(translateCounts.Unchanged);
            _inserted.Increment(translateCounts.Inserted);
            _updated.Increment(translateCounts.Updated);
        }
    }
}
