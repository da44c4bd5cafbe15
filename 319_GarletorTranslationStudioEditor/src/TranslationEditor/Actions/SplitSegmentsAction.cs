using System;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Platform.Interfaces.UI;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Editor.TranslationEditor.Commands;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// Splits the active segment pair in two at the caret in its source, as one edit that can be undone: the first part
    /// keeps the pair's id and its target, at most draft (a confirmed pair asks first, as it is to be confirmed again);
    /// the second is a new pair, its id the old one with the first free letter after it, with an empty target, and
    /// becomes the active segment. The caret must stand in the source segment's own content, not at its ends (else
    /// nothing is split).
    /// </summary>
    internal class SplitSegmentsAction : AbstractAction
    {
        private readonly IActiveSegmentCondition _condition;
        private readonly IMessageService _messageService;

        public SplitSegmentsAction(IActiveSegmentCondition condition, IMessageService messageService)
        {
            _condition = condition;
            _messageService = messageService;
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
            var target = view?.ActiveTargetSegment;
            var source = view?.ActiveSourceSegment;
            var selection = view?.SourceEditControl?.Selection;
            if (document?.NativeBilingualDocument == null || target == null || source == null || target.Segment.Properties.IsLocked
                || selection == null || !selection.IsValid || !selection.IsEmpty || !IsSplitPoint(source, selection.From))
            {
                return;
            }
            var properties = target.Segment.Properties;
            if (properties.ConfirmationLevel > ConfirmationLevel.Draft
                && _messageService.AskYesNoQuestion(StringResources.SplitSegmentsAction_SegmentsConfirmedContinueQuestion) != Buttons.Yes)
            {
                return;
            }

            var paragraphUnitId = target.Segment.ParentParagraphUnit.Properties.ParagraphUnitId;
            var oldSegmentId = properties.Id;
            var first = (ISegmentPairProperties)properties.Clone();
            first.ConfirmationLevel = (ConfirmationLevel)Math.Min((int)properties.ConfirmationLevel, (int)ConfirmationLevel.Draft);
            var second = document.NativeBilingualDocument.ItemFactory.CreateSegmentPairProperties();
            second.Id = NewSegmentId(document, oldSegmentId);
            var newSegmentIds = new[] { oldSegmentId, second.Id };
            var row = view.TargetEditControl.Rows.First(candidate => candidate.IsSegment && ReferenceEquals(candidate.SegmentContainer, target));
            var position = new Position(selection.From);
            document.BeginCompositeCommand(StringResources.SplitSegmentAction_UndoOperation_Name);
            try
            {
                document.AddCommand(new SplitSegmentUndoCommand(view, paragraphUnitId, oldSegmentId, newSegmentIds, 0));
                document.NativeBilingualDocument.SplitSegmentPair(paragraphUnitId, oldSegmentId, position, second);
                document.NativeBilingualDocument.UpdateSegmentProperties(paragraphUnitId, first);
                document.AddCommand(new SplitSegmentCommand(view, paragraphUnitId, oldSegmentId, newSegmentIds, row.RowNumber + 1));
            }
            finally
            {
                document.EndCompositeCommand();
            }
        }

        /// <summary>
        /// Whether the caret stands in the source segment's own content (not in a tag pair of it) with content before
        /// and after it.
        /// </summary>
        private static bool IsSplitPoint(ISegmentContainerNode source, Position caret)
        {
            IAbstractNode child = caret.Node is IStartEndNode side && side.IsStart ? caret.Node.Parent : caret.Node;
            if (child == null || !ReferenceEquals(child.Parent, source))
            {
                return false;
            }
            return (caret.Node is ITextNode && caret.TextOffset > 0) || (!ReferenceEquals(child.PreviousSibling, source.StartNode) && !ReferenceEquals(child, source.EndNode));
        }

        /// <summary>
        /// The old id with the first letter after it that no segment of the document has.
        /// </summary>
        private static SegmentId NewSegmentId(TranslatableDocument document, SegmentId oldSegmentId)
        {
            var ids = document.TargetSegments.Select(segment => segment.Segment.Properties.Id.Id).ToList();
            var letter = 'a';
            while (ids.Contains(oldSegmentId.Id + letter))
            {
                letter++;
            }
            return new SegmentId(oldSegmentId.Id + letter);
        }
    }
}
