using Microsoft.Extensions.Logging;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// Rejects the active segment: it gets the rejected level of the document's workflow stage (as one edit) and
    /// the caret moves to the next segment.
    /// </summary>
    internal class RejectSegmentAction : AbstractConfirmSegmentAction
    {
        private readonly IActiveSegmentCondition _condition;

        public RejectSegmentAction(IActiveSegmentCondition condition, IEditorPreferences editorPreferences, ILogger<RejectSegmentAction> log)
            : base(condition, editorPreferences, SegmentNavigationFilter.NextSegment, log)
        {
            _condition = condition;
        }

        public override void Execute()
        {
            var view = _condition.ActiveView as SideBySideDocumentEditingView;
            var document = _condition.ActiveDocument;
            if (view == null || document == null || !view.HasActiveSegment || view.ActiveTargetSegment.Segment.Properties.IsLocked)
            {
                return;
            }
            view.ChangeActiveSegmentConfirmationLevel(document.Descriptor.RejectedConfirmationLevel);
            view.MoveToNextSegment(NavigationFilter);
        }
    }
}
