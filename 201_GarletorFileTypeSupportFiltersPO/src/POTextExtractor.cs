/*
 * Builds a segment's native text by visiting its markup. Text is added as written, and each tag as
 * its tag content, with a pair's start and end content around its children. Markers and locked
 * content add their children, location markers add nothing, and deleted revisions are skipped. The
 * text is collected in one builder that GetText replaces on each call.
 */
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.PO
{
    /// <summary>
    /// The native text of a segment: its text, and tags as the content they stand for (the
    /// embedded content rules made them from text of the field); deleted revisions are left out.
    /// </summary>
    internal class POTextExtractor : IMarkupDataVisitor
    {
        private StringBuilder _text;

        public string GetText(ISegment segment)
        {
            // A fresh builder on each call, so one extractor can be reused from segment to
            // segment.
            _text = new StringBuilder();
            VisitChildren(segment);
            return _text.ToString();
        }

        private void VisitChildren(IAbstractMarkupDataContainer container)
        {
            foreach (var item in container)
            {
                item.AcceptVisitor(this);
            }
        }

        public void VisitTagPair(ITagPair tagPair)
        {
            _text.Append(tagPair.StartTagProperties.TagContent);
            VisitChildren(tagPair);
            // The end tag's content comes after the children, keeping the order the text had in
            // the field.
            _text.Append(tagPair.EndTagProperties.TagContent);
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            _text.Append(tag.Properties.TagContent);
        }

        public void VisitText(IText text)
        {
            _text.Append(text.Properties.Text);
        }

        public void VisitSegment(ISegment segment)
        {
            VisitChildren(segment);
        }

        /// <summary>
        /// A location marker carries no text.
        /// </summary>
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
            // Inserted or unchanged revision content counts; deleted content is left out.
            if (revisionMarker.Properties.RevisionType != RevisionType.Delete)
            {
                VisitChildren(revisionMarker);
            }
        }
    }
}
