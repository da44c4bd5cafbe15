/*
 * Renders a paragraph's markup tree as a tag-like string for diagnostics. GetString builds a fresh
 * instance, walks the container's children depth first and returns the accumulated text. Each
 * container visit appends an opening form, recurses into the children, then appends the closing
 * form. Text is written raw, placeholder tags through their own ToString, and locked content is
 * left out.
 */
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia.Visitors
{
    internal class ParagraphDebug : IMarkupDataVisitor
    {
        /// <summary>
        /// A new instance per call keeps the output of separate paragraphs from mixing, since the
        /// builder is never cleared.
        /// </summary>
        public static string GetString(IAbstractMarkupDataContainer paragraph)
        {
            ParagraphDebug paragraphDebug = new ParagraphDebug();
            paragraphDebug.ProcessParagraph(paragraph);
            return paragraphDebug.ToString();
        }

        public static void Log(IAbstractMarkupDataContainer paragraph, string prompt)
        {
        }

        public static void Log(IAbstractMarkupDataContainer paragraph)
        {
        }

        /// <summary>
        /// Accumulates the rendering in visit order; ToString returns it.
        /// </summary>
        private StringBuilder _stringBuilder = new StringBuilder();

        public ParagraphDebug()
        {

        }

        private void ProcessParagraph(IAbstractMarkupDataContainer paragraph)
        {
            VisitChildren(paragraph);
        }

        public override string ToString()
        {
            return _stringBuilder.ToString();
        }

        private void VisitChildren(IAbstractMarkupDataContainer container)
        {
            foreach (var child in container)
            {
                child.AcceptVisitor(this);
            }
        }

        #region IMarkupDataVisitor Members

        public void VisitTagPair(ITagPair tagPair)
        {
            if (tagPair.StartTagProperties != null)
            {
                _stringBuilder.Append(tagPair.StartTagProperties.ToString());
                // Checks the builder's last character just after appending. If it is '>', that
                // character is dropped and the tag id is added as an attribute: <b> with id 5
                // becomes <b id="5">. Otherwise the text stays as it is.
                if (_stringBuilder.Length > 0 && _stringBuilder[_stringBuilder.Length - 1] == '>')
                {
                    _stringBuilder.Length--;
                    _stringBuilder.AppendFormat(" id=\"{0}\">", tagPair.StartTagProperties.TagId);
                }
            }

            VisitChildren(tagPair);

            // The end tag is rendered after the children, so nested content appears between the
            // two tags.
            if (tagPair.EndTagProperties != null)
            {
                _stringBuilder.Append(tagPair.EndTagProperties.ToString());
            }
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            _stringBuilder.Append((tag as IPlaceholderTag).ToString());
        }

        public void VisitText(IText text)
        {
            _stringBuilder.Append(text.Properties.Text);
        }

        public void VisitSegment(ISegment segment)
        {
            // Segments, comments, markers and revisions get fixed element names so their nesting
            // stays visible in the output.
            _stringBuilder.Append("<Segment>");
            VisitChildren(segment);
            _stringBuilder.Append("</Segment>");
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
            _stringBuilder.Append("<Loc/>");
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            _stringBuilder.AppendFormat("<Comment>");
            VisitChildren(commentMarker);
            _stringBuilder.Append("</Comment>");
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            // The marker type is written as an attribute, and the children follow inside the
            // element.
            _stringBuilder.AppendFormat("<Mark type='{0}'>", marker.MarkerType.ToString());
            VisitChildren(marker);
            _stringBuilder.Append("</Mark>");
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            // The revision type is written as an attribute so insertions and other revisions can
            // be told apart.
            _stringBuilder.AppendFormat("<Revision type='{0}'>", revisionMarker.Properties.RevisionType.ToString());
            VisitChildren(revisionMarker);
            _stringBuilder.Append("</Revision>");
        }

        #endregion
    }
}
