/*
 * Command bound to Ctrl+F9 that accepts the selected tracked change in the side-by-side editor and
 * then moves to the next revision marker forward in the target document. The search runs with the
 * current location included, so if the caret is still inside a non-empty revision marker after
 * accepting, that marker is selected instead of a later one.
 */
namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
    using Garletor.Desktop.Platform.CommandBars;
    using Garletor.Desktop.Platform.Services;
    using Garletor.TranslationStudio.Api.Editor;
    using System.Windows.Forms;

    [Shortcut(Keys.F9 | Keys.Control)]
    public class TrackChangesAcceptAndMoveToNextAction : AbstractTrackChangesCommandAction
    {
        private readonly IEventAggregator _eventAggregator;

        public TrackChangesAcceptAndMoveToNextAction(IEditorService editorService, IEventAggregator eventAggregator) : base("ReviewAction_TrackChanges_AcceptAndMoveToNext", StringResources.TrackChangesAcceptChangeAndMoveToNext, editorService, eventAggregator)
        {
            Style = Platform.Interfaces.CommandBars.ActionStyle.TextOnly;
            // The base class also receives the aggregator, but this copy is kept for the search
            // helper call in Execute.
            _eventAggregator = eventAggregator;
        }

        public override void Execute()
        {
            // With no side-by-side view there is neither a change to accept nor a target document
            // to search, so the command does nothing.
            if (SideBySideDocumentEditingView == null)
                return;

            AcceptSelectedTrackChange();
            // The three-argument overload passes includeCurrentLocation as true.
            TrackChangesFindRevisionsHelper.LocateAndHighlightNextRevisionMarker(SideBySideDocumentEditingView, TrackChangesFindRevisionsHelper.SearchDirection.Forwards, _eventAggregator);
        }
    }
}
