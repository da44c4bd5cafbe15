using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
    /// <summary>
    /// Removes all formatting and keeps only text from the source and target fragments.
    /// </summary>
    public class RemoveFormattingVisitor : CopyFragmentVisitor
    {
        #region Fields & Properties
        /// <summary>
        /// False by default, so tag pairs are flattened unless inside locked content.
        /// </summary>
        private bool _KeepTags;
        #endregion

        #region ctors
        /// <summary>
        /// Initializes new instance of RemoveFormattingVisitor
        /// </summary>
        public RemoveFormattingVisitor(IDocumentFragment fragment) : base(fragment) { }
        #endregion

        #region Tags
        /// <summary>
        /// Processes a <see cref="T:ITagPairContainerNode" /> node.
        /// </summary>
        /// <param name="node"></param>
        public override void VisitTagPairContainerNode(ITagPairContainerNode node)
        {
            if (_KeepTags)
            {
                // Tags are recreated with their revision properties so kept tags keep their change
                // tracking.
                var childTag = Fragment.NodeFactory.CreateTagPair(node.TagPair.StartTagProperties, node.TagPair.EndTagProperties);
                childTag.TagPair.StartTagRevisionProperties = node.TagPair.StartTagRevisionProperties;
                childTag.TagPair.EndTagRevisionProperties = node.TagPair.EndTagRevisionProperties;
                VisitContainerNode(node, childTag);
            }
            else
            {
                // Only the children are copied, which drops the tag pair but keeps its text.
                VisitChildren(node);
            }
        }

        /// <summary>
        /// Processes a <see cref="T:ILockedContentContainerNode" /> node.
        /// </summary>
        /// <param name="node"></param>
        public override void VisitLockedContentContainerNode(ILockedContentContainerNode node)
        {
            var lockedContentNode = Fragment.NodeFactory.CreateLockedContentContainer(node.LockedContent.Properties);
            var oldKeepTags = _KeepTags;
            // Tags inside locked content are always kept; the old value is restored afterwards for
            // nested content.
            _KeepTags = true;
            VisitContainerNode(node, lockedContentNode);
            _KeepTags = oldKeepTags;
        }
        #endregion

        #region Revisions
        /// <summary>
        /// Processes a <see cref="T:IRevisionMarkerContainerNode" /> node.
        /// </summary>
        /// <param name="node"></param>
        public override void VisitRevisionMarkerContainerNode(IRevisionMarkerContainerNode node)
        {
            //revision markers don't need to be shown anymore, but their content must.
            VisitChildren(node);
        }
        #endregion
    }
}
