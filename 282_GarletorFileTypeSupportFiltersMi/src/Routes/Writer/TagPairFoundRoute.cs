/*
 * Routes each tag pair found during writing to the consumers that match its start-tag content or
 * metadata. The checks are independent ifs rather than else-ifs, so one tag pair can reach several
 * consumers in this order: hyperlink, content control, content formatting, bookmark, comment.
 * Hyperlinks and formatting tags are each split between two consumers, one for complex-field or
 * drawing variants and one for the ordinary case. Comment tags share a context flag with other
 * code, which allows their reference markup to be written once and then disables it.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Messages;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Writer
{
    internal class TagPairFoundRoute
    {
        private readonly ContentFormattingTagPairConsumer _contentFormattingTagPairConsumer;
        private readonly DrawingContentFormattingTagPairConsumer _drawingContentFormattingTagPairConsumer;
        private readonly HyperlinkTagPairFoundConsumer _hyperlinkTagPairFoundConsumer;
        private readonly HyperlinkComplexFieldTagPairFoundConsumer _hyperlinkComplexFieldTagPairFoundConsumer;
        private readonly BookmarkTagPairConsumer _bookmarkTagPairFoundConsumer;
        private readonly CommentRangeTagPairConsumer _commentRangeTagPairConsumer;
        private readonly ContentControlTagPairConsumer _contentControlTagPairConsumer;
        private readonly System.Func<TextWriter> _textWriter;
        private readonly CommentWriterProcessingContext _commentContext;
        /// <summary>
        /// Constructor parameters arrive in a different order than the fields are assigned, so the
        /// hyperlink consumers must be matched by type, not position.
        /// </summary>
        public TagPairFoundRoute(
            CommentWriterProcessingContext commentContext,
            ContentFormattingTagPairConsumer contentFormattingTagPairConsumer,
            DrawingContentFormattingTagPairConsumer drawingContentFormattingTagPairConsumer,
            HyperlinkComplexFieldTagPairFoundConsumer hyperlinkComplexFieldTagPairFoundConsumer,
            HyperlinkTagPairFoundConsumer hyperlinkTagPairFoundConsumer,
            BookmarkTagPairConsumer bookmarkTagPairFoundConsumer,
            CommentRangeTagPairConsumer commentRangeTagPairConsumer,
            ContentControlTagPairConsumer contentControlTagPairConsumer,
            System.Func<TextWriter> textWriter)
        {
            _commentContext = commentContext;
            _contentFormattingTagPairConsumer = contentFormattingTagPairConsumer;
            _drawingContentFormattingTagPairConsumer = drawingContentFormattingTagPairConsumer;
            _hyperlinkTagPairFoundConsumer = hyperlinkTagPairFoundConsumer;
            _bookmarkTagPairFoundConsumer = bookmarkTagPairFoundConsumer;
            _commentRangeTagPairConsumer = commentRangeTagPairConsumer;
            _contentControlTagPairConsumer = contentControlTagPairConsumer;
            _textWriter = textWriter;
            _hyperlinkComplexFieldTagPairFoundConsumer = hyperlinkComplexFieldTagPairFoundConsumer;
        }

        public void Handle(TagPairFound tagPairFound)
        {
            ITagPair tagPair = tagPairFound.Tag;
            IStartTagProperties startTagPairP = tagPair.StartTagProperties;
            string tagContent = startTagPairP.TagContent;

            // The interpolation yields the literal prefix "<hyperlink". The prefix match is
            // case-sensitive, so "<Hyperlink" would not be routed here.
            if (tagContent.StartsWith($"{'<'}hyperlink"))
            {
                HandleHyperlinkTag(tagPair);
            }
            if (tagContent.StartsWith($"{'<'}contentcontrol"))
            {
                HandleContentControlTag(tagPair);
            }
            // This is a substring test anywhere in the tag content. Any tag whose text contains
            // "cf", including one already routed above, is also sent to a formatting consumer.
            if (tagContent.Contains("cf"))
            {
                HandleContentFormattingTag(tagPair);
            }
            // Bookmark and comment routing depend only on whether the metadata key exists on the
            // start tag, not on its value.
            if (startTagPairP.GetMetaData("bookmarkType") != null)
            {
                _bookmarkTagPairFoundConsumer.Consume(tagPair);
            }
            if (startTagPairP.GetMetaData("CommentType") != null)
            {
                HandleCommentTag(startTagPairP, tagPair);
            }
        }

        private void HandleHyperlinkTag(ITagPair tagPair)
        {
            // The complex-field marker is read from the tag pair's TagProperties, while the other
            // checks in Handle use the start-tag properties.
            if (TagPairIsComplexField(tagPair))
            {
                _hyperlinkComplexFieldTagPairFoundConsumer.Consume(tagPair);
                return;
            }
            _hyperlinkTagPairFoundConsumer.Consume(tagPair);
        }

        private void HandleContentControlTag(ITagPair tagPair)
        {
            _contentControlTagPairConsumer.Consume(tagPair);
        }

        private void HandleContentFormattingTag(ITagPair tagPair)
        {
            if (tagPair.IsDrawingFormattingTag())
            {
                _drawingContentFormattingTagPairConsumer.Consume(tagPair);
                return;
            }
            _contentFormattingTagPairConsumer.Consume(tagPair);
        }

        private void HandleCommentTag(IMetaDataContainer tagProperties, ITagPair tagPair)
        {
            var commentId = tagProperties.GetMetaData("CommentId");

            // Range markup is consumed for every comment tag, whatever the state of the reference
            // flag below.
            _commentRangeTagPairConsumer.Consume(tagPair, commentId);

            // The flag is set elsewhere in the comment context. Once a reference has been written
            // it is cleared, so later comment tags write no reference until it is set again.
            if (!_commentContext.CanWriteCommentReference) return;

            var referenceContent = tagProperties.GetMetaData("ReferenceContent");

            // If there is no reference content, the flag stays set, so the next comment tag that
            // has reference content can still write it.
            if (referenceContent == null) return;

            _textWriter().Write(referenceContent);

            _commentContext.CanWriteCommentReference = false;
        }

        private bool TagPairIsComplexField(ITagPair tagPair)
        {
            var tagProperties = tagPair.TagProperties;

            return tagProperties.MetaDataContainsKey("ComplexFieldTagPair");
        }
    }
}
