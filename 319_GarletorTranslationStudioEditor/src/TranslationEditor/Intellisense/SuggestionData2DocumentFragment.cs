/*
 * Builds an editor document fragment from a suggestion's markup by visiting each item and creating
 * matching nodes through the fragment's node factory. A list used as a stack holds the container
 * that is currently open: tag pairs and locked content are pushed while their children are
 * visited, then popped and attached to the new top. If the target has a selection and the
 * suggestion type is not one of those listed in the constructor, the fragment starts as a copy of
 * that selection. A location marker inside an open container then moves that copied content into
 * it.
 */
using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    internal class SuggestionData2DocumentFragment : IMarkupDataVisitor
    {
        /// <summary>
        /// Set only when the fragment began as a copy of the target selection; it changes how tag
        /// ghost flags are set.
        /// </summary>
        private readonly bool _IsCopiedSelection ;
        /// <summary>
        /// Stack of open containers; the last entry receives new nodes. The fragment itself stays
        /// at the bottom.
        /// </summary>
        private readonly IList<IChangeableContainerNode> _containersList =
            new List<IChangeableContainerNode>();

        public SuggestionData2DocumentFragment(ISideBySideEditor editor, SuggestionData suggestionData)
        {
            if (editor.Target.Selection.IsEmpty ||
                suggestionData.SuggestionDataType == SuggestionDataType.DocumentToken ||
                suggestionData.SuggestionDataType == SuggestionDataType.PlaceholderTag ||
                suggestionData.SuggestionDataType == SuggestionDataType.TextOnly ||
                suggestionData.SuggestionDataType == SuggestionDataType.TagPair ||
                suggestionData.SuggestionDataType == SuggestionDataType.LockedContent)
            {
                DocumentFragment = editor.Target.Document.CreateDocumentFragment();
            }
            else
            {                
                DocumentFragment = editor.Target.CopySelection();
                _IsCopiedSelection = true;
            }

            // Pushed before visiting so top-level items have a parent to attach to.
            _containersList.Add(DocumentFragment);
            // visit and accept from IAbstractMarkupData
            foreach (var item in suggestionData.MarkupDataContainer)
            {
                item.AcceptVisitor(this);
            }
        }

        public IDocumentFragment DocumentFragment { get; }


        public void VisitTagPair(ITagPair tagPair)
        {
            var startTagProperties = tagPair.StartTagProperties;
            var endTagProperties = tagPair.EndTagProperties;
            var newTagPair = DocumentFragment.NodeFactory.CreateTagPair(startTagProperties, endTagProperties);
            if (tagPair.HasSubSegmentReferences)
                newTagPair.TagPair.AddSubSegmentReferences(tagPair.SubSegments);

            // A pair that wraps copied selection gets both tags forced to non-ghost; otherwise the
            // source pair's ghost flags are kept.
            if (_IsCopiedSelection)
            {
                newTagPair.TagPair.IsStartTagGhost = false;
                newTagPair.TagPair.IsEndTagGhost = false;
            }
            else
            {
                newTagPair.TagPair.IsStartTagGhost = tagPair.IsStartTagGhost;
                newTagPair.TagPair.IsEndTagGhost = tagPair.IsEndTagGhost;
            }            

            _containersList.Add(newTagPair);
           
            foreach (var item in tagPair)
            {
                item.AcceptVisitor(this);
            }

            // The pair is attached to its parent only after its children are built, so while it is
            // open it is not yet among the fragment's root children.
            _containersList.Remove(newTagPair);
            _containersList[_containersList.Count - 1].Add(newTagPair);
        }
        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            var newPlaceholderTag = DocumentFragment.NodeFactory.CreatePlaceholderTag(tag.Properties);
            if (tag.HasSubSegmentReferences)
                newPlaceholderTag.PlaceholderTag.AddSubSegmentReferences(tag.SubSegments);
            var parentContainer = _containersList[_containersList.Count - 1];
            parentContainer.Add(newPlaceholderTag);
        }
        public void VisitText(IText text)
        {
            // Only the text string is passed to the new node.
            var newText = DocumentFragment.NodeFactory.CreateText(text.Properties.Text);
            var parentContainer = _containersList[_containersList.Count - 1];
            parentContainer.Add(newText);
        }
        public void VisitLocationMarker(ILocationMarker location)
        {
            var parentContainer = _containersList[_containersList.Count - 1];
            // At the top level there is no open container to move content into, so the marker does
            // nothing.
            if (parentContainer == null || parentContainer == DocumentFragment) return;
            // The root children are copied into an array first, because moving them changes the
            // fragment while it is being enumerated. For example, with "abc" selected and a marker
            // inside a tag pair, "abc" moves into the new pair, and the pair then becomes the
            // fragment's child, wrapping it.
            var children =
                new IChangeableNode[DocumentFragment.Count];
            DocumentFragment.CopyTo(children, 0);
            foreach (var node in children)
            {
                node.MoveTo(parentContainer, null);
            }
        }
        /// <summary>
        /// These markup kinds produce no nodes, and their children are not visited.
        /// </summary>
        public void VisitSegment(ISegment segment) { }
        public void VisitCommentMarker(ICommentMarker commentMarker) { }
        public void VisitOtherMarker(IOtherMarker marker) { }
        public void VisitLockedContent(ILockedContent lockedContent)
        {
            var lockedContentProperties = lockedContent.Properties;
            var newLockedContent = DocumentFragment.NodeFactory.CreateLockedContentContainer(lockedContentProperties);            
            _containersList.Add(newLockedContent);

            foreach (var item in lockedContent.Content)
            {
                item.AcceptVisitor(this);
            }

            _containersList.Remove(newLockedContent);
            _containersList[_containersList.Count - 1].Add(newLockedContent);
        }
        public void VisitRevisionMarker(IRevisionMarker revisionMarker) { }
    }
}
