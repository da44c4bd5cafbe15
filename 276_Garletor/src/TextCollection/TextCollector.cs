/*
 * Flattens markup data into one plain string by visiting it depth-first: text adds its text,
 * placeholder tags add their tag content, tag pairs add their start content, inner items and end
 * content, and segments, markers and locked content add only their children, while location
 * markers add nothing.
 */
using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace TextCollection
{
    internal class TextCollector : IMarkupDataVisitor
    {
        private StringBuilder _StringBuilder;

        public TextCollector()
        {
            _StringBuilder = new StringBuilder();
        }

        /// <summary>
        /// Builds a new string from everything appended so far; the builder is never cleared, so a
        /// reused collector keeps the earlier text.
        /// </summary>
        public string Text
        {
            get
            {
                return _StringBuilder.ToString();
            }
        }

        public virtual void VisitTagPair(ITagPair tagPair)
        {
            // For a pair wrapping the text "Hi" with start content "<b>" and end content "</b>",
            // this appends "<b>Hi</b>".
            _StringBuilder.Append(((IAbstractBasicTagProperties)tagPair.StartTagProperties).TagContent);
            VisitMarkupDataContainerContent(tagPair);
            _StringBuilder.Append(((IAbstractBasicTagProperties)tagPair.EndTagProperties).TagContent);
        }

        public virtual void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            _StringBuilder.Append(((IAbstractBasicTagProperties)tag.Properties).TagContent);
        }

        public virtual void VisitText(IText text)
        {
            _StringBuilder.Append(text.Properties.Text);
        }

        public virtual void VisitSegment(ISegment segment)
        {
            VisitMarkupDataContainerContent(segment);
        }

        public virtual void VisitLocationMarker(ILocationMarker location)
        {
        }

        public virtual void VisitCommentMarker(ICommentMarker marker)
        {
            VisitMarkupDataContainerContent(marker);
        }

        public virtual void VisitOtherMarker(IOtherMarker marker)
        {
            VisitMarkupDataContainerContent(marker);
        }

        public virtual void VisitLockedContent(ILockedContent lockedContent)
        {
            VisitMarkupDataContainerContent(lockedContent.Content);
        }

        public virtual void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            VisitMarkupDataContainerContent(revisionMarker);
        }

        /// <summary>
        /// Sends each item back through AcceptVisitor, so nested containers recurse through the
        /// matching Visit method.
        /// </summary>
        public void VisitMarkupDataContainerContent(IAbstractMarkupDataContainer container)
        {
            foreach (IAbstractMarkupData item in (IEnumerable<IAbstractMarkupData>)container)
            {
                item.AcceptVisitor(this);
            }
        }
    }
}
