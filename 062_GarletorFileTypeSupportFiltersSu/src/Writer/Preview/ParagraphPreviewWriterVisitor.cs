/*
 * Turns a bilingual paragraph into HTML for a subtitle preview. Each paragraph becomes a span
 * carrying its cue start and end times, and each segment a sig element with an id from the segment
 * id extractor. Placeholder and tag-pair overrides render b, i and u as HTML, speaker tags as
 * labelled spans, timestamps as literal text and font tags as their original markup. The base
 * visitor walks the content between the opening and closing markup written here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Garletor.FileTypeSupport.Filters.Subtitles.Constants;
using Garletor.FileTypeSupport.Filters.Subtitles.Common;
using Garletor.FileTypeSupport.Filters.Subtitles.Common.Vtt;
using Garletor.FileTypeSupport.Filters.Subtitles.Preview;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Writer.Preview
{
    #region Using Directives

    using Garletor.FileTypeSupport.Framework.NativeApi;

    #endregion

    internal class ParagraphPreviewWriterVisitor : ParagraphWriterVisitor
    {
        /// <summary>
        /// Tag names that map one to one onto HTML b, i and u elements. Any other name goes through
        /// the speaker and font checks in ProcessTagStart and ProcessTagEnd.
        /// </summary>
        private static readonly List<string> SimpleFormattingTags = new List<string>
        {
            "b",
            "i",
            "u",
        };

        private readonly WriterService _writerService;
        private readonly ISegmentIdExtractor _segmentIdExtractor;

        public ParagraphPreviewWriterVisitor(WriterService writerService, ISegmentIdExtractor segmentIdExtractor) : base(writerService)
        {
            _writerService = writerService;
            _segmentIdExtractor = segmentIdExtractor;
        }

        public override void VisitParagraph(ParagraphUnitId paragraphUnitId, IParagraph paragraph, int lineWrappingLength, string lineSeparator, bool skipQuickInserts)
        {
            IParagraphUnit paragraphUnit = paragraph.Parent;
            string timeStampStart = paragraphUnit.DefaultContext().GetMetaData(CommonConstants.TimeStampStartMetadataKey);
            string timeStampEnd = paragraphUnit.DefaultContext().GetMetaData(CommonConstants.TimeStampEndMetadataKey);

            // Cue times come from the paragraph unit's default context metadata. They are
            // HTML-encoded so a quote in a value cannot end the attribute. The closing span is
            // written after the base call so every segment of the paragraph lands inside it.
            _writerService.WriteRaw("<span data-cue-start=\"" + WebUtility.HtmlEncode(timeStampStart) + "\" data-cue-end=\"" + WebUtility.HtmlEncode(timeStampEnd) +"\">");
            base.VisitParagraph(paragraphUnitId, paragraph, lineWrappingLength, lineSeparator, skipQuickInserts);
            _writerService.WriteRaw("</span>");
        }

        public override void VisitSegment(ISegment segment)
        {
            // The id comes from the extractor for the current paragraph unit and this segment, and
            // it is encoded in the same way as the cue times.
            string segmentId = _segmentIdExtractor.ExtractSegmentId(ParagraphUnitId, segment);
            _writerService.WriteRaw("<sig id=\"" + WebUtility.HtmlEncode(segmentId) + "\" class=\"normal\">");
            base.VisitSegment(segment);
            _writerService.WriteRaw("</sig>");
        }

        public override void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            string tagContent = tag.Properties.TagContent;
            string tagDisplayText = tag.Properties.DisplayText;
            // Content starting with <v is checked with an ordinal comparison. The helper also
            // catches speaker tags recognised another way. A placeholder that is neither a speaker
            // tag nor a timestamp writes nothing.
            if (tagContent.StartsWith("<v", StringComparison.Ordinal) || SpeakerTagsHelper.IsSpeakerTag(tag))
            {
                _writerService.Write("<span class=\"speaker-tag\"> " + WebUtility.HtmlEncode(tagDisplayText) + ": </span>");
            }
            else if (VttTimeStampUtils.TimeStampRegex.Match(tagDisplayText).Success)
            {
                // The angle brackets are written as entities so the timestamp shows as literal
                // text and is not read as markup.
                _writerService.Write("<span class=\"timestamp-tag\">&lt;" + WebUtility.HtmlEncode(tagDisplayText) + "&gt;</span>");
            }
        }

        protected override void ProcessTagStart(ITagPair tagPair)
        {
            // Matching is on the display text and not the raw tag content, except for the speaker
            // check below.
            string tagName = tagPair.StartTagProperties.DisplayText;
            if (SimpleFormattingTags.Contains(tagName))
            {
                _writerService.Write("<" + tagName + ">");
                return;
            }

            if (tagPair.StartTagProperties.TagContent.StartsWith("<v", StringComparison.Ordinal))
            {
                _writerService.Write("<span class=\"speaker-tag\"> " + WebUtility.HtmlEncode(tagName) + ": </span>");
                return;
            }

            if (tagName == "font")
            {
                // A font tag keeps its original markup, passed through the escape service with the
                // HTML entity setting. Any other tag name produces no output of its own here.
                _writerService.Write(EscapeCharactersService.EscapeSpecialCharactersIfNeeded(tagPair.StartTagProperties.TagContent, EscapeHtmlSpecialCharsAsEntities, true));
            }
        }

        protected override void ProcessTagEnd(ITagPair tagPair)
        {
            // The name is read from the start tag properties so that the end tag follows the same
            // branch as ProcessTagStart.
            string tagName = tagPair.StartTagProperties.DisplayText;
            if (SimpleFormattingTags.Contains(tagName))
            {
                _writerService.Write("</" + tagName + ">");
                return;
            }
            // A v tag's label was written whole when the tag started, so its end adds nothing.
            if (tagName == "v")
            {
                return;
            }
            if (tagName == "font")
            {
                _writerService.Write(EscapeCharactersService.EscapeSpecialCharactersIfNeeded(tagPair.EndTagProperties.TagContent, EscapeHtmlSpecialCharsAsEntities, true));
            }
        }
    }
}
