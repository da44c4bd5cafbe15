/*
 * Copies the translation just confirmed for one segment to the other segments that repeat it.
 * AutopropagateSegment takes the autopropagater's candidates and narrows them with FilterMatches.
 * It then applies them directly through AutopropagateSegmentToList, or, when
 * UpdatePromptConditions flags items the user settings want confirmed, shows a modal dialog
 * through the nested worker. The dialog's events call back into this service to apply a list and
 * to highlight the repetition under review. Both apply paths turn off view auto-update and pause
 * spell checking, then restore these and the active row in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Extensions;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Editing;
using Garletor.TranslationStudio.Editor.Autopropagate;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// All fields are readonly and set once in the constructor, so the service keeps no mutable
    /// state of its own between calls; everything it changes lives in the editor, view and document
    /// objects it was given.
    /// </summary>
    internal class AutopropagateService
    {
        private readonly ISegmentAutopropagater _autopropagater;
        private readonly ITelemetryService _telemetryService;
        private readonly ITranslatableDocument _document;
        /// <summary>
        /// The writing of translations into the repeating segments goes through this interface,
        /// while _document serves lookups, spell-check pausing and TQAs.
        /// </summary>
        private readonly ITranslatableDocumentWithAutopropagation _autopropagatingDocument;
        private readonly IStringPlaceablesComparer _targetStringComparer;
        private readonly ISideBySideDocumentEditingView _editingView;
        private readonly ISideBySideEditor _editorControl;
        /// <summary>
        /// Marshals work onto the thread that owns the editor controls: BeginInvoke (fire and
        /// return) for applying a list, Invoke (wait) for the modal dialog.
        /// </summary>
        private readonly ISynchronizeInvoke _invoker;
        private readonly IEditorPreferences _editorPreferences;
        private readonly ILogger<AutopropagateService> _logger;
        private readonly IUserSettingsService _userSettingsService;
        private readonly IHelpService _helpService;
        private readonly IStudioWindow _studioWindow;

        public AutopropagateService(ISegmentAutopropagater autopropagater, ITelemetryService telemetryService, ITranslatableDocument document, ITranslatableDocumentWithAutopropagation autopropagatingDocument, IStringPlaceablesComparer targetStringComparer, ISideBySideDocumentEditingView editingView, ISideBySideEditor editorControl, ISynchronizeInvoke invoker, IEditorPreferences editorPreferences, ILogger<AutopropagateService> logger, IUserSettingsService userSettingsService, IHelpService helpService, IStudioWindow studioWindow)
        {
            _autopropagater = autopropagater;
            _telemetryService = telemetryService;
            _document = document;
            _autopropagatingDocument = autopropagatingDocument;
            _targetStringComparer = targetStringComparer;
            _editingView = editingView;
            _editorControl = editorControl;
            _invoker = invoker;
            _editorPreferences = editorPreferences;
            _logger = logger;
            _userSettingsService = userSettingsService;
            _helpService = helpService;
            _studioWindow = studioWindow;
        }

        /// <summary>
        /// segment is the segment whose translation was just confirmed; savedTargetSegmentText is
        /// compared with each candidate's current target text to detect that a different
        /// translation would be overwritten.
        /// </summary>
        public void AutopropagateSegment(ISegmentContainerNode segment, string savedTargetSegmentText)
        {
            var possibleMatches = _autopropagater.GetMatchingSegments(segment);
            if (possibleMatches == null || possibleMatches.Count == 0)
            {
                return;
            }

            // Runs only once there is at least one candidate, on the internal range of the
            // confirmed segment.
            _editingView.CleanHiddenTagsInTarget(FilterFrameworkUtilities.GetInternalSegmentRange(segment));

            var segmentContextHelper = new SegmentContextHelper();
            // FilterMatches builds each candidate's context with the same helper call and the same
            // argument of 1, so both sides are compared with context gathered the same way.
            var segmentList = segmentContextHelper.GetSegmentsForContext(segment, 1);

            // Must come before FilterMatches, which queries this same autopropagater for a match
            // result per candidate.
            _autopropagater.SetConfirmedTranslation(segment, segmentList);
            var autopropagateList = FilterMatches(segment, possibleMatches);
            if (!autopropagateList.Any())
            {
                return;
            }

            // With NeverPromptUser, UpdatePromptConditions is skipped, so every item keeps
            // PromptConditions None.
            if (_editorPreferences.AutopropagateUserSettings.PromptUserOption == AutopropagatePromptUserOption.NeverPromptUser)
            {
                AutopropagateSegmentToList(autopropagateList);
                return;
            }

            // One flagged item is enough to show the dialog, and the dialog then receives the
            // whole list, not only the flagged items.
            var promptUserCount = UpdatePromptConditions(savedTargetSegmentText, autopropagateList);
            if (promptUserCount > 0)
            {
                AutoPropagateWithUserPrompt(autopropagateList);
            }
            else
            {
                AutopropagateSegmentToList(autopropagateList);
            }
        }

        /// <summary>
        /// Also called from the dialog's AutopropagateSegmentToMatches event. The debug line reads
        /// ActiveTargetSegment before the thread check, so an active target segment must exist, and
        /// a call from another thread logs once there and once again after being re-queued.
        /// </summary>
        private void AutopropagateSegmentToList(IList<AutopropagateMatchItem> autopropagationList)
        {
            _logger.LogDebug($"AutopropagateSegmentToList: SegmentId: {_editingView.ActiveTargetSegment.Segment.Properties.Id}, paragraphId: {_editingView.ActiveTargetSegment.Segment.ParentParagraphUnit?.Properties?.ParagraphUnitId}");
            if (_invoker.InvokeRequired)
            {
                // Re-posts itself to the UI thread and returns at once, so a caller on another
                // thread does not wait for the writes to finish.
                _invoker.BeginInvoke(new Action<IList<AutopropagateMatchItem>>(AutopropagateSegmentToList), new object[] { autopropagationList });
                return;
            }
            _editingView.AutoUpdate = false;

            // Remembered so the finally block can put the user back on the row they were editing
            // after many segments have changed.
            var currentRow = _editorControl.ActiveRowNumber;

            _document.PauseOnTheFlySpellChecking();
            try
            {
                _autopropagatingDocument.AutopropagateSegmentToList(autopropagationList);
                // Inside the try so that a failure here still restores auto-update, the active row
                // and spell checking.
                if (_editorPreferences.AutopropagateUserSettings.AssignSeverityRepetitionToAutoPropagatedSegments)
                {
                    AssignSeverityRepetition(autopropagationList);
                }
            }
            finally
            {
                _editingView.AutoUpdate = true;
                _editorControl.ActiveRowNumber = currentRow;
                _document.ContinueOnTheFlySpellChecking();
            }
        }

        /// <summary>
        /// The TQAs the repetitions took with the translation get the project's severity of the repetition type, so
        /// that a reviewer's finding counts once; a project without such a severity leaves them as they are.
        /// </summary>
        private void AssignSeverityRepetition(IList<AutopropagateMatchItem> autopropagationList)
        {
            var settings = new TranslationQualityAssessmentSettings();
            // Severities come from the project settings of the open document; the first one of the
            // repetition type is used.
            settings.LoadFeedbackSeverities(_document.Descriptor.Project.Settings);
            var repetition = settings.Severities.FirstOrDefault(severity => severity.Type == TranslationQualityAssessmentSettings.SeverityTypeRepetition);
            var repetitions = autopropagationList.Select(item => item.MatchingSegment).ToList();
            // A TQA belongs to a repetition when the nearest segment container above its node is
            // one of the matched segments; TQAs without a node yield null and are not matched.
            var tqas = _document.TQAs.Where(tqa => repetitions.Contains(tqa.Node?.ParentFirstOrDefault<ISegmentContainerNode>())).ToList();
            if (repetition != null && tqas.Count > 0)
            {
                ((TranslatableDocument)_document).UpdateTQAs(tqas, properties => properties.FeedbackSeverity = repetition.Id.ToString());
            }
        }

        /// <summary>
        /// Unlike AutopropagateSegmentToList there is no thread check: Invoke runs the dialog on
        /// the UI thread and blocks, so the finally block runs only after the dialog is closed.
        /// </summary>
        private void AutoPropagateWithUserPrompt(IList<AutopropagateMatchItem> matchingSegmentList)
        {
            _logger.LogDebug($"AutoPropagateWithUserPrompt: SegmentId: {_editingView.ActiveTargetSegment.Segment.Properties.Id}, paragraphId: {_editingView.ActiveTargetSegment.Segment.ParentParagraphUnit?.Properties?.ParagraphUnitId}");
            _editingView.AutoUpdate = false;

            var currentRow = _editorControl.ActiveRowNumber;
            // The scroll position is saved as well, because highlighting during the dialog scrolls
            // both source and target rows into view.
            var savedScrollRowNumber = _editorControl.ActiveEditControl.TopmostVisibleRowNumber;
            var savedScrollRowOffset = _editorControl.ActiveEditControl.TopmostVisibleRowScrollOffset;

            _document.PauseOnTheFlySpellChecking();
            try
            {
                // Passing this lets the dialog's apply event call back into
                // AutopropagateSegmentToList.
                var workerAction = new ShowAutopropagateDialogWorker(_editorControl, matchingSegmentList, _studioWindow, this,_userSettingsService,_helpService);
                _invoker.Invoke(new Action(workerAction.ShowDialog), null);
            }
            finally
            {
                _editingView.AutoUpdate = true;
                _editorControl.ActiveRowNumber = currentRow;
                _document.ContinueOnTheFlySpellChecking();

                // Done after the active row is set back, so the view ends on the saved top row and
                // offset.
                _editorControl.ActiveEditControl.ScrollToRow(savedScrollRowNumber, savedScrollRowOffset);
                _editorControl.ScrollSourceToTargetSelection();
            }
        }

        /// <summary>
        /// ORs condition flags into each item and returns how many items need a prompt. For
        /// example, with saved text "Hello", a confirmed candidate whose target is "Hallo" that the
        /// comparer does not match gets PotentialOverwriteManualTranslation and
        /// ReplaceConfirmedSegment, and counts if the user's PromptUserConditions share either bit
        /// or the option is AlwaysPromptUser.
        /// </summary>
        private int UpdatePromptConditions(string savedTargetSegmentText, IList<AutopropagateMatchItem> matchingSegmentList)
        {
            var promptUserCount = 0;
            foreach (var item in matchingSegmentList)
            {
                var matchTargetText = FilterFrameworkUtilities.GetContainerNodeText(item.MatchingSegment);
                // Both texts must be non-empty; a candidate with an empty target is flagged
                // ReplaceEmpty below instead of as an overwrite.
                if (!string.IsNullOrEmpty(savedTargetSegmentText) &&
                    !string.IsNullOrEmpty(matchTargetText) &&
                    !_targetStringComparer.MatchTextWithPlaceables(savedTargetSegmentText, matchTargetText))
                {
                    item.PromptConditions |= AutopropagatePromptConditions.PotentialOverwriteManualTranslation;
                }

                if (String.IsNullOrEmpty(matchTargetText))
                {
                    item.PromptConditions |= AutopropagatePromptConditions.ReplaceEmpty;
                }
                else
                {
                    var segmentIdMatch = item.MatchingSegment.Segment.Properties.Id;
                    var parentParagraph = item.MatchingSegment.Segment.ParentParagraphUnit;
                    var segmentMatch = parentParagraph.GetSegmentPair(segmentIdMatch);
                    // A target equal to its source is flagged ReplaceEmpty only when the comparer
                    // finds neither a placeables-only match nor a text-with-placeables match
                    // between their string forms.
                    if (segmentMatch.Source.Equals(segmentMatch.Target))
                    {
                        var sourceText = segmentMatch.Source.ToString();
                        var targetText = segmentMatch.Target.ToString();

                        if (!_targetStringComparer.MatchPlaceablesOnly(sourceText, targetText) &&
                            !_targetStringComparer.MatchTextWithPlaceables(sourceText, targetText))
                        {
                            item.PromptConditions |= AutopropagatePromptConditions.ReplaceEmpty;
                        }
                    }
                }

                if (item.MatchingSegment.Segment.HasSegmentConfirmedStatus())
                {
                    item.PromptConditions |= AutopropagatePromptConditions.ReplaceConfirmedSegment;
                }

                // Any shared bit between the user's prompt conditions and the item's flags is
                // enough to count the item.
                if ((_editorPreferences.AutopropagateUserSettings.PromptUserOption == AutopropagatePromptUserOption.AlwaysPromptUser) ||
                    ((_editorPreferences.AutopropagateUserSettings.PromptUserConditions & item.PromptConditions) != 0))
                {
                    promptUserCount++;
                }
            }

            return promptUserCount;
        }

        /// <summary>
        /// Resolves each paragraph-unit/segment id pair in the native target document and returns
        /// only candidates worth overwriting, each with its search result and PromptConditions
        /// None; an empty list makes AutopropagateSegment return without changes.
        /// </summary>
        private IList<AutopropagateMatchItem> FilterMatches(ISegmentContainerNode segment, IList<Pair<ParagraphUnitId,
            SegmentId>> possibleMatches)
        {
            IList<AutopropagateMatchItem> autopropagationList = new List<AutopropagateMatchItem>();
            foreach (var match in possibleMatches)
            {
                var findSegment = _document.NativeBilingualDocument.Target.GetSegment(match.First, match.Second);

                // Skips ids that do not resolve, the same node object as the confirmed segment,
                // and locked segments.
                if ((findSegment == null) || (findSegment == segment) || findSegment.Segment.Properties.IsLocked)
                {
                    continue;
                }

                // With propagation to confirmed segments turned off, confirmed candidates are
                // dropped here before any match lookup.
                if (_editorPreferences.AutopropagateUserSettings.AutopropagateToConfirmedSegments  == false && (findSegment.Segment.HasSegmentConfirmedStatus()))
                {
                    continue;
                }
                // Before checking matches we have to ensure that source and context segments are same as autopropagation
                // basis. Having equal matches doesn't care about different context.
                var segmentContextHelper = new SegmentContextHelper();
                var segmentList1 = segmentContextHelper.GetSegmentsForContext(findSegment, 1);
                
                Garletor.LanguagePlatform.TranslationMemory.SearchResult searchResult;

                // A failure for one candidate is reported to telemetry and only that candidate is
                // skipped, so the rest are still checked.
                try
                {
                    searchResult = _autopropagater.GetAutopropagatedMatchResult(findSegment, segmentList1);
                }
                catch (Exception ex)
                {
                    _telemetryService.TrackException(ex);
                    continue;
                }
                
                // The score must reach the user's minimum, e.g. with MinimumMatchValue 95 a score
                // of 90 is dropped.
                if ((searchResult != null) && (searchResult.ScoringResult.Match  >= _editorPreferences.AutopropagateUserSettings.MinimumMatchValue))
                {
                    // A candidate with no origin is kept; one whose origin type is
                    // "document-match" is never overwritten; any other is kept only if the new
                    // score is at least its current match percent, e.g. 100 over 85 passes but 80
                    // over 85 does not.
                    if ((findSegment.Segment.Properties.TranslationOrigin == null) || (findSegment.Segment.Properties.TranslationOrigin.OriginType != "document-match" &&
                        (searchResult.ScoringResult.Match  >= findSegment.Segment.Properties.TranslationOrigin.MatchPercent)))
                    {
                        // When confirmed segments are allowed, a confirmed candidate is kept only
                        // for an exact match scoring at least 100; unconfirmed candidates always
                        // pass this test.
                        if ((_editorPreferences.AutopropagateUserSettings.AutopropagateToConfirmedSegments == false) ||
                            (findSegment.Segment.HasSegmentConfirmedStatus() == false) ||
                            (searchResult.ScoringResult.IsExactMatch && searchResult.ScoringResult.Match >= 100))
                        {
                            autopropagationList.Add(new AutopropagateMatchItem(_document, segment, findSegment, AutopropagatePromptConditions.None, searchResult));
                        }
                    }
                }
            }

            return autopropagationList;
        }

        #region Nested Types
        /// <summary>
        /// Bundles what the modal dialog needs into a parameterless ShowDialog that Invoke can run,
        /// and handles the dialog's three events while it is open.
        /// </summary>
        private sealed class ShowAutopropagateDialogWorker
        {
            private readonly ISideBySideEditor _editorControl;
            private readonly IList<AutopropagateMatchItem> _autopropagationList;
            private readonly IStudioWindow _studioWindow;
            private readonly AutopropagateService _autopropagateService;
            private readonly IUserSettingsService _userSettingsService;
            private readonly IHelpService _helpService;

            public ShowAutopropagateDialogWorker(ISideBySideEditor editorControl, IList<AutopropagateMatchItem> repetitionList, IStudioWindow studioWindow, AutopropagateService autopropagateService, IUserSettingsService userSettingsService, IHelpService helpService)
            {
                _editorControl = editorControl;
                _autopropagationList = repetitionList;
                _studioWindow = studioWindow;
                _autopropagateService = autopropagateService;
                _userSettingsService = userSettingsService;
                _helpService = helpService;
            }

            public void ShowDialog()
            {
                // The using block disposes the dialog once the modal call returns.
                using (var autopropagateDialog = new AutopropagateDialog(_userSettingsService, _helpService, _autopropagationList))
                {
                    autopropagateDialog.Control.AutopropagateShowNextMatch += Control_AutopropagateShowNextMatch;
                    autopropagateDialog.Control.AutopropagateSegmentToMatches += Control_AutopropagateSegmentToMatches;
                    autopropagateDialog.Control.AutopropagateFinished += Control_AutopropagateFinished;
                    autopropagateDialog.ShowDialog(_studioWindow.DefaultOwnerWindow);
                }
            }

            /// <summary>
            /// On finishing, only the highlight of the repetition last shown is removed; no new row
            /// is scrolled to.
            /// </summary>
            private void Control_AutopropagateFinished(object sender, AutopropagateEventArgs e)
            {
                try
                {
                    // Auto-update is off only while row colors change and is turned back on in
                    // finally even if clearing fails.
                    _editorControl.Source.AutoUpdate = false;
                    _editorControl.Target.AutoUpdate = false;

                    ClearHighlighting(e.CurrentRepetitionSegment);
                }
                finally
                {
                    _editorControl.Source.AutoUpdate = true;
                    _editorControl.Target.AutoUpdate = true;
                }
            }

            private void Control_AutopropagateSegmentToMatches(object sender, AutopropagateEventArgs e)
            {
                // The list comes from the event arguments, so it can differ from the list the
                // dialog was opened with.
                _autopropagateService.AutopropagateSegmentToList(e.AutopropagationList);
            }

            private void Control_AutopropagateShowNextMatch(object sender, AutopropagateEventArgs e)
            {
                try
                {
                    _editorControl.Source.AutoUpdate = false;
                    _editorControl.Target.AutoUpdate = false;
                    // Clearing comes first so only one repetition is highlighted at a time; either
                    // segment may be null, which the helpers ignore.
                    ClearHighlighting(e.CurrentRepetitionSegment);
                    HighLightSegment(e.NextRepetitionSegment);
                }
                finally
                {
                    _editorControl.Source.AutoUpdate = true;
                    _editorControl.Target.AutoUpdate = true;
                }
            }

            /// <summary>
            /// Highlights both the source row found for this target node and the target row itself,
            /// scrolling each into view; a row that is not found is left alone.
            /// </summary>
            private void HighLightSegment(ISegmentContainerNode segmentContainerNode)
            {
                var foregroundColor = Color.Pink;
                var backColor = Color.RosyBrown;

                // ReSharper disable RedundantJumpStatement
                if (segmentContainerNode == null)
                {
                    return;
                }
                // ReSharper restore RedundantJumpStatement

                var findSourceSegment = DocumentStructureHelper.GetSourceSegmentNode(_editorControl.Document.Source, segmentContainerNode);

                var rowSource = FilterFrameworkUtilities.GetRowInfo(findSourceSegment, _editorControl.Source.Rows);
                if (rowSource != null)
                {
                    SetRowHighlightColor(rowSource, foregroundColor, backColor);

                    // Scroll to source segment if not already visible
                    _editorControl.Source.ScrollIntoView(rowSource);
                }

                var foundRow = FilterFrameworkUtilities.GetRowInfo(segmentContainerNode, _editorControl.Target.Rows);
                if (foundRow != null)
                {
                    SetRowHighlightColor(foundRow, foregroundColor, backColor);

                    // Scroll to target segment if not already visible
                    _editorControl.Target.ScrollIntoView(foundRow);
                }
            }

            /// <summary>
            /// Resets both colors to Color.Empty on the source and target rows without scrolling.
            /// </summary>
            private void ClearHighlighting(ISegmentContainerNode segmentContainerNode)
            {
                // ReSharper disable RedundantJumpStatement
                if (segmentContainerNode == null)
                {
                    return;
                }
                // ReSharper restore RedundantJumpStatement

                var findSourceSegment = DocumentStructureHelper.GetSourceSegmentNode(_editorControl.Document.Source, segmentContainerNode);
                var rowSource = FilterFrameworkUtilities.GetRowInfo(findSourceSegment, _editorControl.Source.Rows);
                if (rowSource != null)
                {
                    SetRowHighlightColor(rowSource, Color.Empty, Color.Empty);
                }

                var foundRow = FilterFrameworkUtilities.GetRowInfo(segmentContainerNode, _editorControl.Target.Rows);
                if (foundRow != null)
                {
                    SetRowHighlightColor(foundRow, Color.Empty, Color.Empty);
                }
            }

            /// <summary>
            /// HighLightSegment passes Pink as the fundamental back color and RosyBrown as the
            /// highlight back color.
            /// </summary>
            private void SetRowHighlightColor(IRowInfo row, Color fundamentalBackColor, Color highlightBackColor)
            {
                row.FundamentalBackColor = fundamentalBackColor;
                row.HighlightBackColor = highlightBackColor;
            }
        }
        #endregion
    }
}
