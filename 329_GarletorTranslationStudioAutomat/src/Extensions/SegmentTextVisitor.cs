using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Extensions
{
    /// <summary>
    /// Reads the text of a segment.
    /// </summary>
    public class SegmentTextVisitor : IMarkupDataVisitor
    {
        /// <summary>
        /// How much of the segment the text holds.
        /// </summary>
        public enum DetailLevel
        {
            /// <summary>
            /// The text alone: no tags, and no text a tracked change deletes.
            /// </summary>
            JustText
        }

        private readonly StringBuilder _text = new StringBuilder();

        /// <summary>
        /// The text of the segment at the level of detail given.
        /// </summary>
        public string GetText(ISegment segment, DetailLevel detailLevel)
        {
            _text.Clear();
            VisitChildren(segment);
            return _text.ToString();
        }

        public void VisitTagPair(ITagPair tagPair)
        {
            VisitChildren(tagPair);
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
        }

        public void VisitText(IText text)
        {
            _text.Append(text.Properties.Text);
        }

        public void VisitSegment(ISegment segment)
        {
            VisitChildren(segment);
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            VisitChildren(commentMarker);
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            VisitChildren(marker);
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
            VisitChildren(lockedContent.Content);
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            if (revisionMarker.Properties.RevisionType != RevisionType.Delete)
            {
                VisitChildren(revisionMarker);
            }
        }

        private void VisitChildren(IAbstractMarkupDataContainer container)
        {
            foreach (var item in container)
            {
                item.AcceptVisitor(this);
            }
        }
    }
}
