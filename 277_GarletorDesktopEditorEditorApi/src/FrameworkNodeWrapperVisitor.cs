/*
 * Builds a tree of changeable editor nodes that mirrors a tree of bilingual markup data. Each
 * Visit method asks the factory for a node of the matching kind and copies over the properties
 * that the factory call does not take. It then stores the new node in Node. Container items pass
 * through WrapChildNodes, which visits every child with this same visitor and appends whatever
 * Node holds afterwards. Node therefore acts as the return value of a visit. A caller reads it
 * right after calling AcceptVisitor on the root item.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.DesktopEditor.EditorApi
{
    public class FrameworkNodeWrapperVisitor : IMarkupDataVisitor
    {
        public FrameworkNodeWrapperVisitor(INodeFactory factory)
        {
            Factory = factory;
        }

        #region IMarkupDataWrapperVisitor Members

        public INodeFactory Factory { get; set; }

        /// <summary>
        /// Result of the latest visit. Every child visit overwrites it, so each container method
        /// assigns it last, after its children have been wrapped.
        /// </summary>
        public IChangeableNode Node { get; set; }

        public void VisitTagPair(ITagPair tagPair)
        {
            IChangeableTagPairContainerNode tagPairContainerNode = Factory.CreateTagPair(tagPair.StartTagProperties, tagPair.EndTagProperties);
            tagPairContainerNode.TagPair.IsStartTagGhost = tagPair.IsStartTagGhost;
            tagPairContainerNode.TagPair.IsEndTagGhost = tagPair.IsEndTagGhost;
			tagPairContainerNode.TagPair.StartTagRevisionProperties = tagPair.StartTagRevisionProperties;
            tagPairContainerNode.TagPair.EndTagRevisionProperties = tagPair.EndTagRevisionProperties;
            if (tagPair.SubSegments != null)
            {
                foreach(var subSegmentRef in tagPair.SubSegments)
                {
                    // Adds a Clone() of each reference rather than the source item's own reference
                    // object.
                    tagPairContainerNode.TagPair.AddSubSegmentReference((ISubSegmentReference)subSegmentRef.Clone());
                }
            }

            // Wrap ourselves
            WrapChildNodes(tagPair, tagPairContainerNode);
            // This must come after WrapChildNodes. Otherwise Node would be left pointing at the
            // last wrapped child instead of this tag pair.
            Node = tagPairContainerNode;
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            IChangeablePlaceholderTagNode placeholderTagNode = Factory.CreatePlaceholderTag(tag.Properties);
			placeholderTagNode.PlaceholderTag.RevisionProperties = tag.RevisionProperties;
			if (tag.SubSegments != null)
           {
               foreach(var subSegmentRef in tag.SubSegments)
               {
                   placeholderTagNode.PlaceholderTag.AddSubSegmentReference((ISubSegmentReference)subSegmentRef.Clone());
               }
            }
            
			Node = placeholderTagNode;
        }

        public void VisitText(IText text)
        {
            // Only the text string goes to the factory; no other text properties are passed on.
            IChangeableTextNode textNode = Factory.CreateText(text.Properties.Text);
            Node = textNode;
        }

        public void VisitSegment(ISegment segment)
        {
            IChangeableSegmentContainerNode segmentNode = Factory.CreateSegment(segment.Properties);

            // Wrap ourselves
            WrapChildNodes(segment, segmentNode);
            Node = segmentNode;
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
            IChangeableLocationMarkerNode locationNode = Factory.CreateLocationMarker();
            locationNode.LocationMarker.MarkerId = location.MarkerId;
            Node = locationNode;
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            // Unlike the other factory calls, this one receives the whole comment marker rather
            // than selected properties.
            IChangeableCommentContainerNode commentNode = Factory.CreateComment(commentMarker);

            // Wrap ourselves
            WrapChildNodes(commentMarker, commentNode);
            Node = commentNode;
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            IChangeableMarkerContainerNode markerNode = Factory.CreateMarkerContainer();
            markerNode.Marker.MarkerType = marker.MarkerType;
            markerNode.Marker.Id = marker.Id;

            // Wrap ourselves
            WrapChildNodes(marker, markerNode);
            Node = markerNode;
        }        

        /// <summary>
        /// Visits the children in enumeration order and appends each result straight away, because
        /// the next child's visit replaces Node. Nested containers recurse depth first through the
        /// same visitor instance.
        /// </summary>
        private void WrapChildNodes(IAbstractMarkupDataContainer container, IChangeableContainerNode node)
        {
            foreach (IAbstractMarkupData data in container)
            {
                data.AcceptVisitor(this);
                node.Add(Node);
            }
        }

        #endregion

        public void VisitLockedContent(ILockedContent lockedContent)
        {
            IChangeableLockedContentContainerNode node = Factory.CreateLockedContentContainer(lockedContent.Properties);
            // The children come from lockedContent.Content, not from the locked content item
            // itself.
            WrapChildNodes(lockedContent.Content, node);
            Node = node;
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            IChangeableRevisionMarkerContainerNode node = Factory.CreateRevision(revisionMarker.Properties);
            WrapChildNodes(revisionMarker, node);
            Node = node;
        }
    }
}
