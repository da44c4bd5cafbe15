/*
 * Turns one bilingual paragraph back into subtitle text by walking its markup tree as a visitor
 * and sending each piece to the shared WriterService. VisitParagraph stores the per-paragraph
 * settings (wrapping length, line separator and quick-insert skipping) that the other Visit
 * methods read, so it must be the entry point. Tags are written from their stored tag content, and
 * bold, italic and underline quick inserts become short HTML-like tags. Text is wrapped, escaped
 * and given the line separator. Deleted revisions and location markers produce no output.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.Subtitles.Common;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Writer
{
	internal class ParagraphWriterVisitor : IMarkupDataVisitor
    {
        private readonly WriterService _writerService;

        private LineWrapper _lineWrapper;
        private string _lineSeparator;
        private bool _skipQuickInserts;
        protected string ParagraphUnitId;

        /// <summary>
        /// Maps a lang tag's attribute value to the value to write; while this is null, lang tags
        /// are copied like any other tag.
        /// </summary>
        public Func<string, string> GetTargetValueForLanguage { get; set; }
        public bool EscapeHtmlSpecialCharsAsEntities { get; set; }

        public ParagraphWriterVisitor(WriterService writerService)
		{
            _writerService = writerService;
		}

        /// <summary>
        /// A lineWrappingLength of -1 turns wrapping off; any other value gets a fresh LineWrapper,
        /// so the running line length restarts with each paragraph.
        /// </summary>
        public virtual void VisitParagraph(ParagraphUnitId paragraphUnitId, IParagraph paragraph, int lineWrappingLength, string lineSeparator, bool skipQuickInserts)
		{
            ParagraphUnitId = paragraphUnitId.Id;

		    if (lineWrappingLength != -1)
		    {
		        _lineWrapper = new LineWrapper(lineWrappingLength);
		    }
		    else
		    {
		        _lineWrapper = null;
		    }

			_lineSeparator = lineSeparator;
		    _skipQuickInserts = skipQuickInserts;

			foreach (IAbstractMarkupData markupData in paragraph)
			{
				markupData.AcceptVisitor(this);
			}
		}

        public virtual void VisitTagPair(ITagPair tagPair)
        {
            // The out value stays null for tags that are not one of the mapped quick inserts. For
            // mapped ones with skipping on, only the start and end tags are dropped; their
            // children are still written.
            QuickInsertReplacer.TryGetTagName(tagPair, out string quickInsertTagName);
            
            if (quickInsertTagName == null)
            {
                ProcessTagStart(tagPair);
            }
            else if (!_skipQuickInserts)
            {
                ProcessQuickInsertTagStart(quickInsertTagName);
            }

            foreach (IAbstractMarkupData child in tagPair)
            {
                child.AcceptVisitor(this);
            }

            if (quickInsertTagName == null)
            {
                ProcessTagEnd(tagPair);
            }
            else if (!_skipQuickInserts)
            {
                ProcessQuickInsertTagEnd(quickInsertTagName);
            }
        }

        protected virtual void ProcessTagStart(ITagPair tagPair)
        {
            if (tagPair.TagProperties.DisplayText == "lang" && GetTargetValueForLanguage != null)
            {
                // The greedy group takes everything between "<lang " and the last '>' of the tag
                // content.
                const string Pattern = @"<lang\s(?<langValue>.*)>";

                var regexPattern = new Regex(Pattern);
                var match = regexPattern.Match(tagPair.TagProperties.TagContent);
                var valueForLangAttr = match.Groups["langValue"].Value;

                _writerService.Write(string.Format(CultureInfo.InvariantCulture, "<lang {0}>", GetTargetValueForLanguage(valueForLangAttr)));
            }
            else
            {
                // Other tags, and lang tags while no mapping is set, are written from the start
                // tag's content, with EscapeHtmlSpecialCharsAsEntities passed on to the escaping
                // service.
                _writerService.Write(EscapeCharactersService.EscapeSpecialCharactersIfNeeded(tagPair.StartTagProperties.TagContent, EscapeHtmlSpecialCharsAsEntities, true));
            }
        }

        protected virtual void ProcessTagEnd(ITagPair tagPair)
        {
            _writerService.Write(EscapeCharactersService.EscapeSpecialCharactersIfNeeded(tagPair.EndTagProperties.TagContent, EscapeHtmlSpecialCharsAsEntities, true));
        }

        protected void ProcessQuickInsertTagStart(string tagName)
        {
            _writerService.Write($"<{tagName}>");
        }

        protected void ProcessQuickInsertTagEnd(string tagName)
        {
            _writerService.Write($"</{tagName}>");
        }

        public virtual void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            _writerService.Write(EscapeCharactersService.EscapeSpecialCharactersIfNeeded(tag.Properties.TagContent, EscapeHtmlSpecialCharsAsEntities, true));
        }

        /// <summary>
        /// Order matters: wrapping runs on the raw text, so escapes added later do not count toward
        /// line length. The newlines the wrapper adds are converted to the separator together with
        /// the original ones, so with separator "[br]", "a\nb" is written as "a[br]b".
        /// </summary>
        public virtual void VisitText(IText text)
        {
            var processedText = text.Properties.Text;

            if (_lineWrapper != null)
            {
                processedText = _lineWrapper.Process(processedText);
            }

            processedText = EscapeCharactersService.EscapeSpecialCharactersIfNeeded(processedText, EscapeHtmlSpecialCharsAsEntities, false);

            if (_lineSeparator != "\n")
            {
                processedText = processedText.Replace("\n", _lineSeparator);
            }

            _writerService.Write(processedText);
        }

        public virtual void VisitSegment(ISegment segment)
        {
            VisitChildren(segment);
        }

        /// <summary>
        /// Location markers produce no output.
        /// </summary>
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

        /// <summary>
        /// Locked content is walked through its inner Content container.
        /// </summary>
        public void VisitLockedContent(ILockedContent lockedContent)
        {
            VisitChildren(lockedContent.Content);
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            // skip deleted content and deleted feedback
            if (revisionMarker.Properties.RevisionType != RevisionType.Delete &&
                revisionMarker.Properties.RevisionType != RevisionType.FeedbackDeleted)
            {
                VisitChildren(revisionMarker);
            }
        }

        /// <summary>
        /// Dispatches each child back to this visitor, so nested containers are written depth-first
        /// in document order.
        /// </summary>
        public void VisitChildren(IAbstractMarkupDataContainer container)
        {
            foreach (var child in container)
            {
                child.AcceptVisitor(this);
            }
        }
    }
}
