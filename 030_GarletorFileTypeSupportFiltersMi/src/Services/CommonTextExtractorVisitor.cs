/*
 * Walks a paragraph's markup tree and joins its plain text into one string. ExtractText clears the
 * shared builder and then visits each child. Containers such as segments, tag pairs, comments,
 * locked content and non-deleted revisions recurse through VisitChildren, while text items and
 * special-character placeholders append to the builder. Derived classes can override the virtual
 * visits and call AppendExtractedText to change what is collected.
 */
using System.Collections.Generic;
using System.Text;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    internal class CommonTextExtractorVisitor : IMarkupDataVisitor
    {
        /// <summary>
        /// ExtractText resets this builder, so one instance can run extractions one after another
        /// but not two at the same time.
        /// </summary>
        protected readonly StringBuilder _textContentBuilder;

        public CommonTextExtractorVisitor()
        {
            _textContentBuilder = new StringBuilder();
        }

        private void ResetExtractor()
        {
            _textContentBuilder.Clear();
        }

        public virtual void VisitCommentMarker(ICommentMarker commentMarker)
        {
            VisitChildren(commentMarker);
        }

        /// <summary>
        /// Location markers hold no text, so they add nothing.
        /// </summary>
        public void VisitLocationMarker(ILocationMarker location)
        {
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
            VisitChildren(lockedContent.Content);
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            VisitChildren(marker);
        }

        public virtual void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            var metaData = tag.TagProperties;

            // Only a placeholder that carries the special-character metadata adds text; any other
            // placeholder adds nothing.
            string specialCharacterPlaceholderValue = metaData.GetMetaData(SharedSpecialCharactersConstants.SpecialCharacterPlaceholderMetaKey);
            if (specialCharacterPlaceholderValue != null)
            {
                AppendExtractedText(specialCharacterPlaceholderValue);
            }
        }

        public virtual void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            // Deleted content is dropped along with its children, and every other revision type is
            // read through. For example, text A, then a deleted revision holding B, then an
            // inserted revision holding C, gives AC.
            switch (revisionMarker.Properties.RevisionType)
            {
                case RevisionType.Delete:
                case RevisionType.FeedbackDeleted:
                    break;
                default:
                    VisitChildren(revisionMarker);
                    break;
            }
        }

        public void VisitSegment(ISegment segment)
        {
            VisitChildren(segment);
        }

        public virtual void VisitTagPair(ITagPair tagPair)
        {
            VisitChildren(tagPair);
        }

        public virtual void VisitText(IText text)
        {
            AppendExtractedText(text.Properties.Text);
        }

        public string ExtractText(IParagraph paragraph)
        {
            ResetExtractor();
            VisitChildren(paragraph);

            return _textContentBuilder.ToString();
        }

        protected void VisitChildren(IEnumerable<IAbstractMarkupData> container)
        {
            foreach (var item in container)
            {
                item.AcceptVisitor(this);
            }
        }

        protected void AppendExtractedText(string text)
        {
            _textContentBuilder.Append(text);
        }
    }
}
