using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Marginals
{
    /// <summary>
    /// Builds the raw text of one header or footer section from its translated paragraph, the
    /// reverse of what the parser's intermediate content visitor made of it: an ampersand in the
    /// text is doubled, a field placeholder gives back its code ("&amp;P"), and a formatting tag
    /// pair is surrounded by the codes the parser kept for it. A formatting tag pair added in
    /// translation gets the codes of its formatting: a font specifier for bold and italic, and the
    /// toggling codes of underline, strikethrough, superscript and subscript.
    /// </summary>
    internal class MarginalsMarkupDataVisitor : IMarkupDataVisitor
    {
        private static readonly string Separator = MarginalsConstants.Separator.ToString();

        private readonly TextToAbstractMarkupDataConverter _textToAbstractMarkupDataConverter;
        private readonly StringBuilder _contentBuilder = new StringBuilder();

        public MarginalsMarkupDataVisitor(TextToAbstractMarkupDataConverter textToAbstractMarkupDataConverter)
        {
            _textToAbstractMarkupDataConverter = textToAbstractMarkupDataConverter;
        }

        /// <summary>
        /// The builder is cleared first, so one instance serves every section in turn.
        /// </summary>
        public string BuildMarginalContent(IParagraph paragraph)
        {
            _contentBuilder.Clear();
            VisitChildren(paragraph);
            return _contentBuilder.ToString();
        }

        public void VisitTagPair(ITagPair tagPair)
        {
            string startFormatting;
            string endFormatting;
            if (tagPair.StartTagProperties.MetaDataContainsKey(MarginalsConstants.MarginalFormattingMetaKey))
            {
                startFormatting = tagPair.StartTagProperties.GetMetaData(MarginalsConstants.MarginalFormattingMetaKey);
                endFormatting = tagPair.EndTagProperties.GetMetaData(MarginalsConstants.MarginalFormattingMetaKey);
            }
            else
            {
                var formattingElementsPair = FormattingElementsOf(tagPair.StartTagProperties.Formatting);
                startFormatting = formattingElementsPair.GetStartFormattingRawContent();
                endFormatting = formattingElementsPair.GetEndFormattingRawContent();
            }

            _contentBuilder.Append(startFormatting);
            VisitChildren(tagPair);
            _contentBuilder.Append(endFormatting);
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            var properties = tag.Properties;
            if (properties.MetaDataContainsKey(MarginalsConstants.MarginalPlaceholderCodeMetaKey))
            {
                _contentBuilder.Append(Separator).Append(properties.GetMetaData(MarginalsConstants.MarginalPlaceholderCodeMetaKey));
                return;
            }

            AppendText(_textToAbstractMarkupDataConverter.ExtractText(tag));
        }

        public void VisitText(IText text)
        {
            AppendText(text.Properties.Text);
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
            VisitChildren(marker);
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
            VisitChildren(lockedContent.Content);
        }

        /// <summary>
        /// Deleted text is left out; the rest of the revisions keep their text.
        /// </summary>
        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            if (revisionMarker.Properties.RevisionType == RevisionType.Delete ||
                revisionMarker.Properties.RevisionType == RevisionType.FeedbackDeleted)
            {
                return;
            }

            VisitChildren(revisionMarker);
        }

        private void VisitChildren(IEnumerable<IAbstractMarkupData> container)
        {
            foreach (var item in container)
            {
                item.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// The ampersand is the marginals' control character, so a literal one is written twice.
        /// </summary>
        private void AppendText(string text)
        {
            _contentBuilder.Append(text.Replace(Separator, Separator + Separator));
        }

        private static MarginalFormattingElementsPair FormattingElementsOf(IFormattingGroup formatting)
        {
            var formattingElementsPair = new MarginalFormattingElementsPair();
            if (formatting == null)
            {
                return formattingElementsPair;
            }

            var bold = IsSet(formatting, Bold.Name);
            var italic = IsSet(formatting, Italic.Name);
            if (bold || italic)
            {
                var fontType = bold && italic
                    ? FontSpecifier.BoldFontType + " " + FontSpecifier.ItalicFontType
                    : bold ? FontSpecifier.BoldFontType : FontSpecifier.ItalicFontType;
                formattingElementsPair.AddFontSpecifier(new FontSpecifier(fontType));
            }

            if (IsSet(formatting, Underline.Name))
            {
                formattingElementsPair.AddFontTypeCode(new FontTypeCode(MarginalsConstants.UnderlineFormattingCode));
            }

            if (IsSet(formatting, Strikethrough.Name))
            {
                formattingElementsPair.AddFontTypeCode(new FontTypeCode(MarginalsConstants.StrikethroughFormattingCode));
            }

            if (formatting.TryGetValue(TextPosition.Name, out var textPosition) && textPosition != null)
            {
                if (textPosition.StringValue == TextPosition.SuperSub.Superscript.ToString())
                {
                    formattingElementsPair.AddFontTypeCode(new FontTypeCode(MarginalsConstants.SuperscriptFormattingCode));
                }
                else if (textPosition.StringValue == TextPosition.SuperSub.Subscript.ToString())
                {
                    formattingElementsPair.AddFontTypeCode(new FontTypeCode(MarginalsConstants.SubscriptFormattingCode));
                }
            }

            return formattingElementsPair;
        }

        private static bool IsSet(IFormattingGroup formatting, string formattingName)
        {
            return formatting.TryGetValue(formattingName, out var item) && item != null &&
                   string.Equals(item.StringValue, bool.TrueString, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
