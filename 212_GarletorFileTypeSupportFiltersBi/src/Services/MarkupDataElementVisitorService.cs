using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services
{
    /// <summary>
    /// Walks markup into its containers and gathers the text it passes (see <see cref="Text"/>); writers override
    /// what they write of each kind of item.
    /// </summary>
    internal class MarkupDataElementVisitorService : IMarkupDataVisitor
    {
        private readonly StringBuilder _text = new StringBuilder();

        /// <summary>
        /// The text of the text items visited since the last <see cref="ClearText"/>.
        /// </summary>
        public string Text => _text.ToString();

        public void ClearText()
        {
            _text.Clear();
        }

        public void VisitChildren(IAbstractMarkupDataContainer container)
        {
            foreach (var markupData in container)
            {
                markupData.AcceptVisitor(this);
            }
        }

        public virtual void VisitTagPair(ITagPair tagPair)
        {
            VisitChildren(tagPair);
        }

        public virtual void VisitPlaceholderTag(IPlaceholderTag tag)
        {
        }

        public virtual void VisitText(IText text)
        {
            _text.Append(text.Properties.Text);
        }

        public virtual void VisitSegment(ISegment segment)
        {
            VisitChildren(segment);
        }

        public virtual void VisitLocationMarker(ILocationMarker location)
        {
        }

        public virtual void VisitCommentMarker(ICommentMarker commentMarker)
        {
            VisitChildren(commentMarker);
        }

        public virtual void VisitOtherMarker(IOtherMarker marker)
        {
            VisitChildren(marker);
        }

        public virtual void VisitLockedContent(ILockedContent lockedContent)
        {
            VisitChildren(lockedContent.Content);
        }

        public virtual void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            if (revisionMarker.Properties.RevisionType != RevisionType.Delete)
            {
                VisitChildren(revisionMarker);
            }
        }
    }
}
