/*
 * Carries a side-by-side editing view and a search direction as an immutable payload: both are set
 * once in the constructor and exposed only through get-only properties for the event's handlers.
 */
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges;

namespace Garletor.TranslationStudio.Editor.Events
{
    internal class TQAChangeStartNodeEvent
    {
        public TQAChangeStartNodeEvent(ISideBySideDocumentEditingView sideBySideDocumentEditingView,
            TrackChangesFindRevisionsHelper.SearchDirection searchDirection)
        {
            SideBySideDocumentEditingView = sideBySideDocumentEditingView;
            SearchDirection = searchDirection;
        }

        public ISideBySideDocumentEditingView SideBySideDocumentEditingView { get; }
        public TrackChangesFindRevisionsHelper.SearchDirection SearchDirection { get; }
    }
}
