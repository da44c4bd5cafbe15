/*
 * Pairs a side-by-side document editing view with a revision marker container node. Both are given
 * to the constructor and exposed through read-only properties, the node under the name TqaNode.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Events
{
    internal class RevisionMarkerSelectedEvent
    {
        public RevisionMarkerSelectedEvent(ISideBySideDocumentEditingView sideBySideDocumentEditingView, IRevisionMarkerContainerNode tqaNode)
        {
            SideBySideDocumentEditingView = sideBySideDocumentEditingView;
            TqaNode = tqaNode;
        }

        public ISideBySideDocumentEditingView SideBySideDocumentEditingView { get; }

        public IRevisionMarkerContainerNode TqaNode { get; }
    }
}
