/*
 * Collects the plain text of a markup container by walking it with the visitor pattern.
 * ExtractText clears a shared builder, each item's AcceptVisitor calls back into the matching
 * Visit method, containers recurse through VisitChildren, and only text nodes append. The builder
 * belongs to the instance and is cleared on each call, so a nested or concurrent call on one
 * visitor loses or mixes text.
 */
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// The text of markup: the text in it, in tag pairs and markers too; placeholders add nothing
    /// and deleted revisions are left out, unless a derived visitor takes them in.
    /// </summary>
    internal class DocxTextExtractorVisitor : IMarkupDataVisitor
    {
        protected StringBuilder TextContentBuilder { get; } = new StringBuilder();

        public virtual string ExtractText(IAbstractMarkupDataContainer container)
        {
            // Clearing first makes every call start empty, and a null container gives an empty
            // string.
            TextContentBuilder.Clear();
            if (container != null)
            {
                VisitChildren(container);
            }

            return TextContentBuilder.ToString();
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
            TextContentBuilder.Append(text.Properties.Text);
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
            // Locked content is walked through its Content container, so its text is counted as
            // well.
            VisitChildren(lockedContent.Content);
        }

        public virtual void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            // Only deletions are skipped, so inserted text adds to the result. For example, text
            // "x" followed by an insert revision holding "ab" yields "xab".
            if (revisionMarker.Properties.RevisionType != RevisionType.Delete)
            {
                VisitChildren(revisionMarker);
            }
        }

        /// <summary>
        /// Children are visited in container order, so text is appended in document order. Derived
        /// visitors can use this to descend into the items they choose to include.
        /// </summary>
        protected void VisitChildren(IAbstractMarkupDataContainer container)
        {
            foreach (var item in container)
            {
                item.AcceptVisitor(this);
            }
        }
    }
}
