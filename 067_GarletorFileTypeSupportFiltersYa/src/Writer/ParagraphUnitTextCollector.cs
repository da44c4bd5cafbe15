/*
 * Walks a paragraph's markup tree as a visitor and joins the text of every text node into one
 * string. Tag pairs and segments are entered through VisitChildren. Placeholders, location,
 * comment and other markers, locked content and revision markers add nothing, and their children
 * are not visited. One StringBuilder is reused for every call, so overlapping calls on a single
 * instance would mix their text.
 */
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Yaml.Writer
{
    internal class ParagraphUnitTextCollector : IMarkupDataVisitor
    {
        private readonly StringBuilder _builder;

        public ParagraphUnitTextCollector()
        {
            _builder = new StringBuilder();
        }

        public string Collect(IParagraph paragraph)
        {
            // Clearing before the walk drops any text left from an earlier call, and clearing
            // after it releases the collected text once it has been copied into the result.
            _builder.Clear();
            VisitChildren(paragraph);
            var result = _builder.ToString();
            _builder.Clear();
            return result;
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
            _builder.Append(text.Properties.Text);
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

        }

        public void VisitOtherMarker(IOtherMarker marker)
        {

        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {

        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {

        }

        private void VisitChildren(IAbstractMarkupDataContainer container)
        {
            foreach (var abstractMarkupData in container)
            {
                abstractMarkupData.AcceptVisitor(this);
            }
        }
    }
}
