/*
 * Walks the bilingual markup of a paragraph and gathers its plain text in a StringBuilder. Tag
 * pairs, segments, comment and other markers, and locked content are walked into, and text nodes
 * append their text. Placeholders add only backspace or form-feed characters. Location markers and
 * deleted revisions contribute nothing. Text keeps building across visits until ClearText is
 * called, so a caller reads Text and then clears it before the next paragraph.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Json.Writer
{
    internal class ParagraphUnitVisitor : IParagraphUnitVisitor, IMarkupDataVisitor
    {
        /// <summary>
        /// Protected so that subclasses overriding VisitText or VisitSpecialCharacterPlaceholder
        /// write into the same buffer that Text returns.
        /// </summary>
        protected StringBuilder TextBuilder;
        public virtual string Text => TextBuilder.ToString();

        #region Constructor

        public ParagraphUnitVisitor()
        {                        
            TextBuilder = new StringBuilder();
        }

        #endregion

        public virtual void ClearText()
        {
            TextBuilder.Clear();
        }

        public void VisitTagPair(ITagPair tagPair)
        {
            VisitChildren(tagPair);
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            VisitSpecialCharacterPlaceholder(tag);
        }

        public virtual void VisitText(IText text)
        {
            TextBuilder.Append(text.Properties.Text);
        }

        public virtual void VisitSegment(ISegment segment)
        {
            VisitChildren(segment);
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
            // Do not handle this marker.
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
            // Delete and feedback-deleted revisions are skipped so that removed text stays out of
            // the result; every other revision type is walked.
            if ((revisionMarker.Properties.RevisionType != RevisionType.Delete) && 
                (revisionMarker.Properties.RevisionType != RevisionType.FeedbackDeleted))
            {
                VisitChildren(revisionMarker);                
            }
        }

        protected void VisitChildren(IEnumerable<IAbstractMarkupData> container)
        {
            foreach (var data in container)
            {
                data.AcceptVisitor(this);
            }
        }

        protected virtual void VisitSpecialCharacterPlaceholder(IPlaceholderTag tag)
        {
            var properties = tag.Properties;
            // Only placeholders whose metadata holds one of these two character keys add a
            // character; any other placeholder adds no text.
            if (properties.MetaDataContainsKey("<char name=\"backspace\" />"))
            {
                TextBuilder.Append("\u0008");
            }
            else if (properties.MetaDataContainsKey("<char name=\"form feed\" />"))
            {
                TextBuilder.Append("\u000C");
            }
        }
    }
}
