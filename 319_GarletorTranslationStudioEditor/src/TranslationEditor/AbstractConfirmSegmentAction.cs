using System;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// Confirms the active segment: the segment gets the confirmation level of the document's workflow stage (as one
    /// edit), and the caret then moves on as the navigation filter says (to the next segment, the next unconfirmed
    /// one, the next to translate from a fuzzy match, or nowhere).
    /// </summary>
    public abstract class AbstractConfirmSegmentAction : AbstractAction
    {
        private readonly IActiveSegmentCondition _condition;
        private readonly IEditorPreferences _editorPreferences;
        private readonly SegmentNavigationFilter _navigationFilter;
        private readonly ILogger _log;

        protected AbstractConfirmSegmentAction(IActiveSegmentCondition condition, IEditorPreferences editorPreferences,
            SegmentNavigationFilter navigationFilter, ILogger log)
        {
            _condition = condition;
            _editorPreferences = editorPreferences;
            _navigationFilter = navigationFilter;
            _log = log;
        }

        /// <summary>
        /// Where the caret goes once the segment is confirmed.
        /// </summary>
        protected SegmentNavigationFilter NavigationFilter => _navigationFilter;

        protected override void OnInit()
        {
            base.OnInit();
            EnabledCondition = _condition;
        }

        public override void Execute()
        {
            var view = _condition.ActiveView as SideBySideDocumentEditingView;
            var document = _condition.ActiveDocument;
            if (view == null || document == null || !view.HasActiveSegment)
            {
                return;
            }
            var segment = view.ActiveTargetSegment;
            if (segment.Segment.Properties.IsLocked)
            {
                _log?.LogDebug("The active segment is locked; it is not confirmed.");
                view.MoveToNextSegment(_navigationFilter);
                return;
            }
            view.ChangeActiveSegmentConfirmationLevel(document.Descriptor.ConfirmedConfirmationLevel);
            view.MoveToNextSegment(_navigationFilter);
        }
    }
}
