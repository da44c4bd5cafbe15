/*
 * Walks a segment's markup tree and collects every tag pair and placeholder whose properties carry
 * TagType metadata, wrapping each with the segment's id. Comment markers, other markers, tag pairs
 * and non-deleted revisions are visited recursively. Location markers, locked content and text are
 * skipped, and deleted revisions are skipped along with their content.
 * GetRelevantTagsWithTypeMetadata sets the segment id, runs the visit, and returns a snapshot
 * while clearing the shared list, so one instance can be reused segment after segment.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Processors
{
    /// <summary>
    /// Enables scanning the structure of a Segment. Return all tags that contain type information.
    /// </summary>
    internal class HandleActionByTagTypeVisitor: IMarkupDataVisitor
    {        
        private readonly IList<AbstractTagExtended> _tagsWithTypeMetadata;
        private SegmentId _segmentId;

        public HandleActionByTagTypeVisitor()
        {
            _tagsWithTypeMetadata = new List<AbstractTagExtended>();
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            VisitChildren(commentMarker);
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
            //ignore
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
            //ignore
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            VisitChildren(marker);
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            AddToTagListIfRelevant(tag);
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            // Content inside a deletion revision is never collected, so tags that exist only in
            // deleted text are left out.
            if (revisionMarker.Properties.RevisionType != RevisionType.Delete)
            {
                VisitChildren(revisionMarker);
            }
        }

        public void VisitSegment(ISegment segment)
        {
            VisitChildren(segment);            
        }

        public void VisitTagPair(ITagPair tagPair)
        {
            // The pair is checked before its children, so an outer tag comes ahead of the tags
            // nested inside it in the result.
            AddToTagListIfRelevant(tagPair);
            VisitChildren(tagPair);
        }

        public void VisitText(IText text)
        {
            //ignore;
        }

        public virtual IEnumerable<AbstractTagExtended> GetRelevantTagsWithTypeMetadata(ISegment segment)
        {
            _segmentId = segment.Properties.Id;
            VisitSegment(segment);

            // Copying before clearing keeps the returned list intact while the visitor is reset.
            // The stored segment id stays until the next call overwrites it.
            var tagsWithTypeMetadata = _tagsWithTypeMetadata.ToList();
            _tagsWithTypeMetadata.Clear();

            return tagsWithTypeMetadata;
        }

        private void AddToTagListIfRelevant(IAbstractTag tag)
        {
            if (CanHandleTag(tag))
            {
                _tagsWithTypeMetadata.Add(new AbstractTagExtended(tag, _segmentId));    
            }            
        }

        private static bool CanHandleTag(IAbstractTag tag)
        {
            // Only the presence of the key is tested; the value of TagType is not examined here.
            return ((IMetaDataContainer)tag.TagProperties).MetaDataContainsKey("TagType");
        }

        private void VisitChildren(IEnumerable<IAbstractMarkupData> container)
        {
            foreach (IAbstractMarkupData child in container)
            {
                child.AcceptVisitor(this);
            }
        }
    }
}
