/*
 * Flattens bilingual markup into the writer context's list of styled text portions by visiting
 * segments, tag pairs, text, placeholders and markers. Each tag pair pushes a portion whose style
 * is combined with the enclosing one, so nested formatting builds up on a stack. Text and
 * placeholders take the top of that stack, overlay the paragraph's font, size and colour, and then
 * either extend the last stored portion or start a new one. Text is cut after every line feed, so
 * a stored portion never continues past a line break.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Aspose.PSD;
using Aspose.PSD.FileFormats.Psd;
using Garletor.FileTypeSupport.Filters.Photoshop.Constants;
using Garletor.FileTypeSupport.Filters.Photoshop.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Photoshop.Parser.Formatting;
using Garletor.FileTypeSupport.Filters.Photoshop.QuickInsert;
using Garletor.FileTypeSupport.Filters.Photoshop.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Services.Writer
{
    /// <summary>
    /// Visitor that keeps the stack of open tag-pair portions and appends its results to the writer
    /// context's TextPortions.
    /// </summary>
    internal class TextPortionProcessor : IMarkupDataExtendedVisitor
    {
        private readonly WriterContext _writerContext;
        /// <summary>
        /// Portions of the tag pairs currently being visited; the top is the innermost and supplies
        /// the style for text reached inside it.
        /// </summary>
        private readonly Stack<TextPortionInfo> _textPortions = new Stack<TextPortionInfo>();
        private readonly FormattingGroupToTextPortionStyleMapper _formattingGroupToTextPortionStyleMapper;

        public TextPortionProcessor(WriterContext writerContext, FormattingGroupToTextPortionStyleMapper formattingGroupToTextPortionStyleMapper)
        {
            this._writerContext = writerContext;
            this._formattingGroupToTextPortionStyleMapper = formattingGroupToTextPortionStyleMapper;
        }

        /// <summary>
        /// Builds this tag's portion, combines it with the enclosing portion through Union, then
        /// visits the children while it sits on the stack.
        /// </summary>
        public void VisitTagPair(ITagPair tagPair)
        {
            var textPortion = this.ExtractTextPortion(tagPair);
            var parentTextPortion = this.GetParentTextPortion();
            textPortion = textPortion.Union(parentTextPortion);

            var metaData = tagPair.StartTagProperties;
            // An explicit portion index in the start-tag metadata replaces whatever index the
            // union produced; a non-numeric value makes int.Parse throw.
            if (metaData.MetaDataContainsKey(FormattingConstants.PortionIndex))
            {
                textPortion.Index = int.Parse(metaData.GetMetaData(FormattingConstants.PortionIndex), CultureInfo.InvariantCulture);
            }

            // Push before and pop after the children so only content inside this tag sees its
            // style, and siblings see the parent again.
            this._textPortions.Push(textPortion);
            this.VisitChildren(tagPair);
            this._textPortions.Pop();
        }

        /// <summary>
        /// Splits the text so that each line feed closes a piece. For example, "ab\ncd" is added as
        /// "ab\n" and then "cd".
        /// </summary>
        public void VisitText(IText text)
        {
            var textContent = new StringBuilder();
            var txText = text.Properties.Text;
            for (var i = 0; i < txText.Length; i++)
            {
                var chr = txText[i];
                textContent.Append(chr);
                if (chr == '\n')
                {
                    this.AddTextContentInPortion(textContent.ToString());
                    textContent.Clear();
                }
            }

            // Adds the remainder after the last line feed; empty text adds nothing at all.
            if (textContent.Length > 0)
            {
                this.AddTextContentInPortion(textContent.ToString());
            }
        }

        /// <summary>
        /// Style is applied before choosing a portion because SetCurrentTextPortion compares that
        /// style with the last stored portion.
        /// </summary>
        private void AddTextContentInPortion(string textContent)
        {
            var parentTextPortionInfo = this.GetParentTextPortion();
            this.SetTextPortionStyle(parentTextPortionInfo);
            var textPortionInfo = this.SetCurrentTextPortion(parentTextPortionInfo);
            // The converted piece ends with the carriage-return constant, and that ending is what
            // makes SetCurrentTextPortion open a fresh portion for the following text.
            textContent = textContent.Replace(FormattingConstants.Lf, FormattingConstants.Cr);
            textPortionInfo.Text += textContent;
        }

        /// <summary>
        /// Writes a placeholder as a single character taken from its symbol metadata, styled like
        /// surrounding text.
        /// </summary>
        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            var parentTextPortionInfo = this.GetParentTextPortion();
            this.SetTextPortionStyle(parentTextPortionInfo);
            var textPortionInfo = this.SetCurrentTextPortion(parentTextPortionInfo);
            // The TryParse result is ignored, so missing or non-numeric metadata leaves symbol at
            // 0 and appends '\0'. Convert.ToChar throws OverflowException for values outside 0 to
            // 65535.
            int.TryParse(tag.Properties.GetMetaData(MetadataConstants.SymbolCharacterMetadataKey), out var symbol);
            var character = Convert.ToChar(symbol);
            textPortionInfo.Text += character;
        }

        /// <summary>
        /// Builds a style from the paragraph's formatting group and font size, applies any
        /// target-language font mapping and colour, and merges it into the given portion's style.
        /// </summary>
        private void SetTextPortionStyle(TextPortionInfo textPortion)
        {
            var isFontMapped = false;
            var style = this._formattingGroupToTextPortionStyleMapper.MapToFontFromFormattingGroup(this._writerContext.ParagraphFormattingGroup);
            style.FontSize = this._writerContext.ParagraphFontSize;
            // The mapper returns a collection for the family in the target language. When it is
            // not null, the first entry's Value becomes the family, and isFontMapped tells Union
            // the family was substituted.
            var mappedFont = this._formattingGroupToTextPortionStyleMapper.GetTargetFont(style.TextPortionFontInfo.FamilyName, this._writerContext.TargetLanguage);
            if (mappedFont != null)
            {
                style.TextPortionFontInfo.FamilyName = mappedFont.First().Value;
                isFontMapped = true;
            }

            // Fill colour is set only when the paragraph formatting actually carries a TextColor
            // item.
            if (this._writerContext.ParagraphFormattingGroup.Any(x => x.Key.Equals(TextColor.Name, StringComparison.Ordinal)))
            {
                style.FillColor = GetColorFromFormattingGroup(this._writerContext.ParagraphFormattingGroup);
            }

            textPortion.Style = textPortion.Style.Union(style, isFontMapped);
        }

        /// <summary>
        /// With no open tag pair, text gets a fresh portion with the default style and index -1.
        /// </summary>
        private TextPortionInfo GetParentTextPortion()
        {
            return this._textPortions.Count > 0 ? this._textPortions.Peek() : new TextPortionInfo()
            {
                Style = TextPortionStyle.Default,
                Index = -1
            };
        }

        /// <summary>
        /// Starts a new stored portion when none exist yet, when the style differs from the last
        /// one, or when the last one ends with a carriage return. Otherwise the last portion is
        /// reused, so consecutive runs with equal style and no line break join into one portion.
        /// </summary>
        private TextPortionInfo SetCurrentTextPortion(TextPortionInfo parentTextPortionInfo)
        {
            if (this._writerContext.TextPortionsAreEmpty() ||
                !parentTextPortionInfo.Style.StylesAreEqual(this._writerContext.GetLastTextPortion().Style) ||
                this._writerContext.GetLastTextPortion().Text.EndsWith(FormattingConstants.Cr, StringComparison.Ordinal))
            {
                // A parent with no text is stored as it is; one that already holds text is stored
                // as a CloneTextPortion copy instead.
                if (parentTextPortionInfo.Text.Equals(string.Empty, StringComparison.Ordinal))
                {
                    this._writerContext.TextPortions.Add(parentTextPortionInfo);
                }
                else
                {
                    parentTextPortionInfo = parentTextPortionInfo.CloneTextPortion();
                    this._writerContext.TextPortions.Add(parentTextPortionInfo);
                }
            }
            return this._writerContext.GetLastTextPortion();
        }

        /// <summary>
        /// Three paths: a quick-insert item yields only the mapper's style; quick-tag ids map the
        /// start tag's formatting group; any other tag reads its style from metadata.
        /// </summary>
        private TextPortionInfo ExtractTextPortion(ITagPair tagPair)
        {
            TextPortionInfo textPortionInfo = new TextPortionInfo
            {
                Style = new TextPortionStyle()
            };

            if (QuickInsertReplacer.TryGetFormattingItem(tagPair, out var quickInsertFormatting))
            {
                textPortionInfo.Style = this.GetQuickInsertStyle(quickInsertFormatting);
                return textPortionInfo;
            }

            var startTagProperties = tagPair.StartTagProperties;
            if (startTagProperties.Formatting.Any(x => x.Key.Equals(TextColor.Name, StringComparison.Ordinal)))
            {
                textPortionInfo.Style.FillColor = GetColorFromFormattingGroup(startTagProperties.Formatting);
            }

            // Assigning the mapped style replaces the whole style object, including any fill
            // colour set just above.
            if (FormattingConstants.QuickTagsName.Contains(tagPair.TagProperties.TagId.Id))
            {
                TextPortionStyle style = this._formattingGroupToTextPortionStyleMapper
                    .MapToFontFromFormattingGroup(tagPair.StartTagProperties.Formatting);
                textPortionInfo.Style = style;
            }
            else
            {
                ExtractStyleFromMetaData(startTagProperties, textPortionInfo.Style);
            }

            return textPortionInfo;
        }

        /// <summary>
        /// Takes the first TextColor item's value and rebuilds it as a Color through its ARGB
        /// integer; callers check that such an item exists before calling.
        /// </summary>
        private static Color GetColorFromFormattingGroup(IFormattingGroup formattingGroup)
        {
            return Color.FromArgb(((TextColor)(formattingGroup.FirstOrDefault(x => x.Key.Equals(TextColor.Name, StringComparison.Ordinal)).Value)).Value.ToArgb());
        }

        /// <summary>
        /// Wraps the single item in a group so the same group-based mapper can be reused.
        /// </summary>
        private TextPortionStyle GetQuickInsertStyle(IFormattingItem quickTagFormatting)
        {
            FormattingGroup formattingGroup = new FormattingGroup
            {
                quickTagFormatting
            };
            return _formattingGroupToTextPortionStyleMapper.MapToFontFromFormattingGroup(formattingGroup);
        }

        /// <summary>
        /// Each property becomes null when its key is absent, meaning "not set". Present values are
        /// parsed with invariant culture for numbers, and malformed values throw FormatException.
        /// </summary>
        private static void ExtractStyleFromMetaData(IStartTagProperties startTagProperties, TextPortionStyle textPortionStyle)
        {
            textPortionStyle.AutoLeading = startTagProperties.MetaDataContainsKey(FormattingConstants.AutoLeading)
                ? bool.Parse(startTagProperties.GetMetaData(FormattingConstants.AutoLeading))
                : null;
            textPortionStyle.BaselineShift = startTagProperties.MetaDataContainsKey(FormattingConstants.BaselineShift)
                ? double.Parse(startTagProperties.GetMetaData(FormattingConstants.BaselineShift), CultureInfo.InvariantCulture)
                : null;
            textPortionStyle.FauxBold = startTagProperties.MetaDataContainsKey(FormattingConstants.FauxBold)
                ? bool.Parse(startTagProperties.GetMetaData(FormattingConstants.FauxBold))
                : null;
            textPortionStyle.FauxItalic = startTagProperties.MetaDataContainsKey(FormattingConstants.FauxItalic)
                ? bool.Parse(startTagProperties.GetMetaData(FormattingConstants.FauxItalic))
                : null;
            textPortionStyle.FontBaseline = startTagProperties.MetaDataContainsKey(FormattingConstants.FontBaseline)
                ? EnumUtils.ParseEnum<FontBaseline>(startTagProperties.GetMetaData(FormattingConstants.FontBaseline))
                : null;
            textPortionStyle.FontCaps = startTagProperties.MetaDataContainsKey(FormattingConstants.FontCaps)
                ? EnumUtils.ParseEnum<FontCaps>(startTagProperties.GetMetaData(FormattingConstants.FontCaps))
                : null;
            textPortionStyle.FontIndex = startTagProperties.MetaDataContainsKey(FormattingConstants.FontIndex)
                ? int.Parse(startTagProperties.GetMetaData(FormattingConstants.FontIndex),
                    CultureInfo.InvariantCulture)
                : null;
            textPortionStyle.FontSize = startTagProperties.MetaDataContainsKey(FormattingConstants.Fontsize)
                ? double.Parse(startTagProperties.GetMetaData(FormattingConstants.Fontsize),
                    CultureInfo.InvariantCulture)
                : null;
            textPortionStyle.HindiNumbers = startTagProperties.MetaDataContainsKey(FormattingConstants.HindiNumbers)
                ? bool.Parse(startTagProperties.GetMetaData(FormattingConstants.HindiNumbers))
                : null;
            textPortionStyle.Strikethrough = startTagProperties.MetaDataContainsKey(FormattingConstants.StrikeThrough)
                ? bool.Parse(startTagProperties.GetMetaData(FormattingConstants.StrikeThrough))
                : null;
            textPortionStyle.Underline = startTagProperties.MetaDataContainsKey(FormattingConstants.UnderLine)
                ? bool.Parse(startTagProperties.GetMetaData(FormattingConstants.UnderLine))
                : null;
            textPortionStyle.Leading = startTagProperties.MetaDataContainsKey(FormattingConstants.Leading)
                ? double.Parse(startTagProperties.GetMetaData(FormattingConstants.Leading),
                    CultureInfo.InvariantCulture)
                : null;
            textPortionStyle.Kerning = startTagProperties.MetaDataContainsKey(FormattingConstants.Kerning)
                ? int.Parse(startTagProperties.GetMetaData(FormattingConstants.Kerning),
                    CultureInfo.InvariantCulture)
                : null;
        }

        #region Visit tags
        /// <summary>
        /// Each child dispatches back through AcceptVisitor to the matching Visit method, so
        /// recursion follows the markup tree.
        /// </summary>
        public void VisitChildren(IEnumerable<IAbstractMarkupData> container)
        {
            foreach (IAbstractMarkupData child in container)
            {
                child.AcceptVisitor(this);
            }
        }

        public void VisitSegment(ISegment segment)
        {
            this.VisitChildren(segment);
        }

        /// <summary>
        /// Location markers carry no text, so they add nothing to the portions.
        /// </summary>
        public void VisitLocationMarker(ILocationMarker location)
        {
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            this.VisitChildren(commentMarker);
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            this.VisitChildren(marker);
        }

        /// <summary>
        /// Locked content is still written; only its inner Content collection is visited.
        /// </summary>
        public void VisitLockedContent(ILockedContent lockedContent)
        {
            this.VisitChildren(lockedContent.Content);
        }

        /// <summary>
        /// Deleted and feedback-deleted revisions are skipped so removed text does not reach the
        /// output; other revision types are visited normally.
        /// </summary>
        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            if (revisionMarker.Properties.RevisionType == RevisionType.Delete ||
                revisionMarker.Properties.RevisionType == RevisionType.FeedbackDeleted)
            {
                return;
            }
            this.VisitChildren(revisionMarker);
        }
        #endregion
    }
}
