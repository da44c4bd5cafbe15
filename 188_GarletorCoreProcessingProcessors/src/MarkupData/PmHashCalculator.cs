/*
 * Builds a text key for a segment by walking its markup tree as a visitor and appending text, tag
 * content, revision types and comment texts to one shared StringBuilder, and HashValue is the
 * string hash of that text. Every visit appends to the same builder, so an instance holds the key
 * of one traversal and HashText reads whatever has been appended so far. Comment and revision
 * markers are written with the same literal delimiters that SegmentStringAnnotator defines as
 * constants. Formatting and hideable tags are kept or dropped according to the IgnoreFormatting
 * setting, and location markers add nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.Core.Processing.Processors.PerfectMatch.MarkupData
{
    internal class PmHashCalculator : IMarkupDataVisitor
    {
        private readonly PerfectMatchSettings _settings;
        private readonly StringBuilder _hashText;

        /// <summary>
        /// Recomputed from a new string on each read; string.GetHashCode may differ between
        /// processes or runtimes, so HashText is the form to keep if the key must outlive the
        /// process.
        /// </summary>
        internal int HashValue => HashText.GetHashCode();

        internal string HashText => _hashText.ToString();

        internal PmHashCalculator(PerfectMatchSettings settings)
        {
            _settings = settings;
            _hashText = new StringBuilder();
        }

        #region IMarkupDataVisitor Members

        /// <summary>
        /// Writes " StartComntMrkr SGC:" plus ":text" per comment, then CntStr, the children,
        /// CntEnd and " EndComntMrkr "; when Comments is null the SGC header is skipped but the
        /// content delimiters are still written.
        /// </summary>
        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            _hashText.Append(" StartComntMrkr ");
            if (commentMarker.Comments != null)
            {
                _hashText.Append("SGC");
                _hashText.Append(':');
                AppendComments(commentMarker.Comments.Comments);
            }

            _hashText.Append("CntStr");
            VisitChildren(commentMarker);
            _hashText.Append("CntEnd");
            _hashText.Append(" EndComntMrkr ");
        }

        /// <summary>
        /// Each comment is preceded by ':', so comments "a" and "b" after the header "SGC:" give
        /// "SGC::a:b"; a null collection appends nothing.
        /// </summary>
        private void AppendComments(IEnumerable<IComment> comments)
        {
            if (comments == null)
                return;
            foreach (var comment in comments)
            {
                _hashText.Append(':');
                _hashText.Append(comment.Text);
            }
        }

        public void VisitLocationMarker(ILocationMarker location) { }

        /// <summary>
        /// Wrapping locked content in its own delimiters makes the same text hash differently when
        /// it is locked and when it is not.
        /// </summary>
        public void VisitLockedContent(ILockedContent lockedContent)
        {
            _hashText.Append(@"{GARLETOR_Locked[(");
            VisitChildren(lockedContent.Content);
            _hashText.Append(@")]}");
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            VisitChildren(marker);
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            //calculate the hash for the placeholder tag content 
            var tagContent = tag.Properties.TagContent;

            // Bracketing the localizable spans first means tags with equal content but different
            // localizable spans give different keys.
            if (tag.Properties.HasLocalizableContent) tagContent = AddLocalizableContentBrackets(tagContent, tag.Properties.LocalizableContent);

            _hashText.Append(AddUniqueTagContent(tagContent));
        }

        //Add bracket that identifies a placeholder tag's content as unique.
        private static string AddUniqueTagContent(string tagContent)
        {
            //e.g.  {GARLETOR_TAG[(tagContent)]}
            return "{GARLETOR_TAG[(" + tagContent + ")]}";
        }

        //Adds localizable brackets to the placeholder tag content
        //e.g. "I like {C#} very much" => "I like {C{#}} very much".
        private string AddLocalizableContentBrackets(string tagContentString,
            IEnumerable<ISubSegmentProperties> localizableContents)
        {
            if (tagContentString == null) throw new ArgumentNullException(nameof(tagContentString));
            if (localizableContents == null) throw new ArgumentNullException(nameof(localizableContents));

            // Each earlier span inserts two characters, '{' and '}', so start offsets, which refer
            // to the unbracketed string, are shifted by 2 per span already done; this relies on
            // spans being listed in ascending, non-overlapping order. Example "abcdef" with spans
            // (1,2) and (4,1): the first gives "a{bc}def", the second starts at 4+2=6, the 'e',
            // giving "a{bc}d{e}f".
            var offset = 0;
            foreach (var localizableContent in localizableContents)
            {
                var a = tagContentString.Substring(0, localizableContent.StartOffset + offset);
                var b = tagContentString.Substring(localizableContent.StartOffset + offset,
                    localizableContent.Length);
                // The remainder after the span: total length minus everything before the span and
                // the span itself.
                var c = tagContentString.Substring(localizableContent.StartOffset + offset + localizableContent.Length,
                    tagContentString.Length - localizableContent.StartOffset - offset - localizableContent.Length);
                tagContentString = a + "{" + b + "}" + c;
                offset += 2;
            }
            return tagContentString;
        }

        /// <summary>
        /// The revision type is written through its string form and followed by ':' before the
        /// revised content.
        /// </summary>
        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            _hashText.Append(" StartRevMrkr ");
            _hashText.Append(revisionMarker.Properties.RevisionType);
            _hashText.Append(':');
            VisitChildren(revisionMarker);
            _hashText.Append(" EndRevMrkr ");
        }

        /// <summary>
        /// Paragraph-unit comments open the outermost marker, then each CommentMarker ancestor
        /// opens one more, nearest first; a single CntStr follows, then the children, then one
        /// closing pair per segment comment and finally the paragraph-unit close.
        /// </summary>
        public void VisitSegment(ISegment segment)
        {
            //We handle any paragraph unit comments by adding a comment marker around its segment.
            var hasParagraphUnitComments = SegmentStringAnnotator.HasParagraphUnitComments(segment);
            if (hasParagraphUnitComments)
            {
                _hashText.Append(" StartComntMrkr ");
                _hashText.Append("PUC");
                _hashText.Append(':');
                AppendComments(segment.ParentParagraph.Parent.Properties.Comments.Comments);
            }

            //We handle any segment comments individually through a call to AppendSegmentComments.
            //This method returns the number of comments added to the string so we can be sure
            //to clean up when we're done.
            var commentCount = AppendSegmentComments(segment);

            // Only one CntStr is written even when several markers were opened, and none when
            // there are no comments at all.
            if ((hasParagraphUnitComments || commentCount > 0))
                _hashText.Append("CntStr");

            VisitChildren(segment);

            for (var i = 0; i < commentCount; i++)
            {
                _hashText.Append("CntEnd");
                _hashText.Append(" EndComntMrkr ");
            }

            // Closing the paragraph-unit marker last keeps it outermost, matching the order in
            // which it was opened.
            if (!hasParagraphUnitComments)
                return;
            _hashText.Append("CntEnd");
            _hashText.Append(" EndComntMrkr ");
        }

        //GOTCHA - Segment Comments is stored on the comment marker object in the parent segment so we need to explicitly look for them
        //and handle them on an individual basis.
        private int AppendSegmentComments(IAbstractMarkupData segment)
        {
            // The count returned tells VisitSegment how many closing pairs to write after the
            // content; matching is on the concrete CommentMarker class, not the interface.
            var count = 0;
            var parent = segment;
            while (parent != null)
            {
                if (parent is CommentMarker marker)
                {
                    _hashText.Append(" StartComntMrkr ");
                    _hashText.Append("SGC");
                    _hashText.Append(':');
                    AppendComments(marker.Comments?.Comments);
                    count++;
                }
                // The walk stops when Parent is null or is not an IAbstractMarkupData.
                parent = parent.Parent as IAbstractMarkupData;
            }
            return count;
        }

        /// <summary>
        /// When IgnoreFormatting is set and the start tag properties report CanHide, both tag
        /// contents are left out but the children are still visited; otherwise tag content is
        /// wrapped in GARLETOR_TAG delimiters, and non-empty formatting is added in braces only
        /// when formatting is not ignored.
        /// </summary>
        public void VisitTagPair(ITagPair tagPair)
        {
            //this flag checks against Opening/Closing tags that can be hidden and ignoreFormatting is true
            var htp = tagPair.StartTagProperties as IAbstractTagProperties;
            var canHide = htp != null && htp.CanHide;
            var skipTagPairContents = canHide && _settings.IgnoreFormatting;
            if (!skipTagPairContents)
            {
                var tagContent = tagPair.StartTagProperties.TagContent;

                if (tagPair.StartTagProperties.HasLocalizableContent)
                {
                    tagContent = AddLocalizableContentBrackets(tagContent, tagPair.StartTagProperties.LocalizableContent);
                }

                _hashText.Append(AddUniqueTagContent(tagContent));
            }

            if (tagPair.StartTagProperties.Formatting != null &&
                tagPair.StartTagProperties.Formatting.ToString().Length > 0 &&
                !_settings.IgnoreFormatting)
            {
                _hashText.Append(@"{" + tagPair.StartTagProperties.Formatting + @"}");
            }

            VisitChildren(tagPair);

            // The end tag content is not passed through localizable bracketing, only the start
            // tag's.
            if (!skipTagPairContents)
                _hashText.Append(AddUniqueTagContent(tagPair.EndTagProperties.TagContent));
        }

        /// <summary>
        /// Text is appended with no delimiter, so adjacent texts "ab"+"c" and "a"+"bc" give the
        /// same key.
        /// </summary>
        public void VisitText(IText text) => _hashText.Append(text.Properties.Text);

        #endregion

        /// <summary>
        /// Each child dispatches back into this visitor through AcceptVisitor, so recursion depth
        /// follows the nesting of the markup.
        /// </summary>
        private void VisitChildren(IAbstractMarkupDataContainer container)
        {
            foreach (IAbstractMarkupData abstractMarkupData in container)
            {
                abstractMarkupData.AcceptVisitor(this);
            }
        }
    }
}
