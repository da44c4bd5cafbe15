/*
 * Flattens a paragraph's markup tree into the single string that a resource value needs, by
 * visiting every node. Plain text is escaped for hotkeys, and placeholder tags contribute their
 * raw tag content. Containers are walked recursively. Location and other markers add nothing, and
 * revision markers count only as insertions or word-count flags, so deleted text is left out. One
 * builder is reused, so a collection must finish before the next one starts.
 */
using System.Text;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Writer
{
    // Converts a ParagraphUnit into a string for the translated text.
    internal class ParagraphUnitTextCollector: IMarkupDataVisitor
    {
        private readonly StringBuilder _builder;

        public ParagraphUnitTextCollector()
        {
            _builder = new StringBuilder();
        }

        public string Collect(IParagraph paragraph)
        {
            // The builder is cleared before and after each paragraph, so no text carries over
            // between calls.
            _builder.Clear();
            VisitChildren(paragraph);
            var collected = _builder.ToString();
            _builder.Clear();

            return collected;
        }
        
        #region IMarkupDataVisitor

        public void VisitTagPair(ITagPair tagPair)
        {
            VisitChildren(tagPair);
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            _builder.Append(tag.TagProperties.TagContent);
        }

        public void VisitText(IText text)
        {
            // When the surrounding context has winFormsResourceType metadata, hotkeys are escaped
            // with '&'; otherwise '_' is used.
            var escapingCharacter = text.ParentParagraph.Parent.DefaultContextContainsMetadata("winFormsResourceType") ? '&' : '_';
            var escapedText = HotKeyHelper.Escape(text.Properties.Text, escapingCharacter);

            _builder.Append(escapedText);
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
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
            // Locked content is walked through its inner container, so its text still appears in
            // the output.
            VisitChildren(lockedContent.Content);
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            // Deletions and any other revision types are skipped, so only text that belongs in the
            // final translation is collected.
            if (revisionMarker.Properties.RevisionType == RevisionType.Insert || 
                revisionMarker.Properties.RevisionType == RevisionType.WordCountFlagAdded)
            {
                VisitChildren(revisionMarker);
            }
        }

        private void VisitChildren(IAbstractMarkupDataContainer container)
        {
            foreach (var child in container)
            {
                child.AcceptVisitor(this);
            }
        }

        #endregion
    }
}
