using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Platform.Interfaces.UI;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Common.Editing;
using Garletor.TranslationStudio.Editor.TranslationEditor.Commands;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// Merges the selected segments (rows one after the other in one paragraph), or the active segment and the next
    /// one, into one segment pair, as one edit that can be undone: the first pair keeps its id and takes the status the
    /// user's automation settings give merged segments, else the lowest confirmation level of the pairs, at most draft
    /// (the merged pair is to be confirmed again, so merging confirmed pairs asks first). When the settings say so, the
    /// merged segment is looked up and takes its best match if it scores higher than the translation it holds.
    /// Segments that are not side by side in one container (a tag pair runs round one of them) are not merged.
    /// </summary>
    internal class MergeSegmentsAction : AbstractAction
    {
        private readonly IActiveSegmentCondition _condition;
        private readonly IMessageService _messageService;
        private readonly IEditorPreferences _editorPreferences;

        public MergeSegmentsAction(IActiveSegmentCondition condition, IMessageService messageService, IEditorPreferences editorPreferences)
        {
            _condition = condition;
            _messageService = messageService;
            _editorPreferences = editorPreferences;
        }

        protected override void OnInit()
        {
            base.OnInit();
            EnabledCondition = _condition;
        }

        public override void Execute()
        {
            var view = _condition.ActiveView as SideBySideDocumentEditingView;
            var document = view?.DocumentImpl;
            var segments = view == null ? new List<ISegmentContainerNode>() : SegmentsToMerge(view);
            if (document?.NativeBilingualDocument == null || segments.Count < 2 || segments.Any(segment => segment.Segment.Properties.IsLocked))
            {
                return;
            }
            var paragraphUnitId = segments[0].Segment.ParentParagraphUnit.Properties.ParagraphUnitId;
            var sources = segments.Select(segment => DocumentStructureHelper.GetSourceSegmentNode(document.NativeBilingualDocument.Source, segment)).ToList();
            if (!SideBySide(segments) || sources.Contains(null) || !SideBySide(sources))
            {
                _messageService.ShowWarning(StringResources.MergeSegmentAction_TagRestrictionWarning);
                return;
            }
            var levels = segments.Select(segment => segment.Segment.Properties.ConfirmationLevel).ToList();
            if (levels.Any(level => level > ConfirmationLevel.Draft)
                && _messageService.AskYesNoQuestion(StringResources.MergeSegmentsAction_SegmentsConfirmedContinueQuestion) != Buttons.Yes)
            {
                return;
            }

            var oldSegmentIds = segments.Select(segment => segment.Segment.Properties.Id).ToArray();
            var automation = _editorPreferences.AutomationUserSettings;
            var row = view.TargetEditControl.Rows.First(candidate => candidate.IsSegment && ReferenceEquals(candidate.SegmentContainer, segments[0]));
            document.BeginCompositeCommand(StringResources.MergeSegmentsAction_UndoOperation_Name);
            try
            {
                document.NativeBilingualDocument.MergeSegmentPairs(paragraphUnitId, oldSegmentIds);
                if (automation.AutoApplyBetterMatchOnSegmentsMerge)
                {
                    ApplyBetterMatch(document, segments[0]);
                }
                var properties = (ISegmentPairProperties)segments[0].Segment.Properties.Clone();
                properties.ConfirmationLevel = Enum.TryParse(automation.MergedSegmentTranslationStatus, out ConfirmationLevel status)
                    ? status : (ConfirmationLevel)Math.Min((int)levels.Min(), (int)ConfirmationLevel.Draft);
                document.NativeBilingualDocument.UpdateSegmentProperties(paragraphUnitId, properties);
                document.AddCommand(new MergeSegmentsCommand(view, paragraphUnitId, oldSegmentIds, oldSegmentIds[0], row.RowNumber));
            }
            finally
            {
                document.EndCompositeCommand();
            }
        }

        /// <summary>
        /// Looks the merged segment up in the document's translation provider and applies its best match when it
        /// scores higher than the translation the segment holds.
        /// </summary>
        private static void ApplyBetterMatch(TranslatableDocument document, ISegmentContainerNode merged)
        {
            var provider = document.EditorTranslationProvider;
            if (provider == null || !provider.CanTranslate)
            {
                return;
            }
            var best = provider.Translate(document.GenerateTranslationRequest(merged, 0), null).LookupResults?.Results.FirstOrDefault();
            if (best != null && best.ScoringResult.Match > (merged.Segment.Properties.TranslationOrigin?.MatchPercent ?? 0))
            {
                document.ApplySegmentTranslation(merged, best, false);
            }
        }

        /// <summary>
        /// The target segments of the selected rows when two or more are selected, else the active one and the next.
        /// </summary>
        private static List<ISegmentContainerNode> SegmentsToMerge(SideBySideDocumentEditingView view)
        {
            var selected = view.TargetEditControl.Rows.Where(row => row.Selected && row.IsSegment).Select(row => row.SegmentContainer).Distinct().ToList();
            if (selected.Count >= 2)
            {
                return selected;
            }
            var active = view.ActiveTargetSegment;
            var next = active == null ? null : FilterFrameworkUtilities.FindNextSegmentContainerNode(active);
            return next == null ? new List<ISegmentContainerNode>() : new List<ISegmentContainerNode> { active, next };
        }

        /// <summary>
        /// Whether each segment follows the one before it in the same container, with no other segment between them.
        /// </summary>
        private static bool SideBySide(List<ISegmentContainerNode> segments)
        {
            for (var i = 1; i < segments.Count; i++)
            {
                if (!ReferenceEquals(segments[i].Parent, segments[i - 1].Parent)
                    || !ReferenceEquals(FilterFrameworkUtilities.FindNextSegmentContainerNode(segments[i - 1]), segments[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
