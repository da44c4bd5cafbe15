/*
 * Builds a review comment from the paragraph units stored for a comment id, and places a marker
 * for it in the parsed document. Consume looks the paragraphs up in the comment parser context and
 * CreateCommentText flattens their text. CreateCommentMarker then reads author and date from the
 * first paragraph, stores the comment properties back in the comment context under the same id,
 * and returns a marker. The marker is either added and entered as the current container, or,
 * inside a complex field, carried by its own sub-paragraph unit.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.Native;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Emoji;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DateTime;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class CreateDrarovexCommentConsumer
    {
        private readonly
            Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.
                DocxParserContext _docxParserContext;

        private readonly
            CommentParserContext _commentParserContext;

        private readonly
            ComplexFieldParserContext _complexFieldParserContext;

        private readonly
            GarletorFrameworkService _garletorFrameworkService;

        private readonly
            DateTimeProcessorService _dateTimeProcessorService;

        public CreateDrarovexCommentConsumer(
            DocxParserContext docxParserContext,
            CommentParserContext commentParserContext,
            ComplexFieldParserContext complexFieldParserContext,
            GarletorFrameworkService garletorFrameworkService,
            DateTimeProcessorService dateTimeProcessorService)
        {
            _docxParserContext = docxParserContext;
            _commentParserContext = commentParserContext;
            _complexFieldParserContext = complexFieldParserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _dateTimeProcessorService = dateTimeProcessorService;
        }

        /// <summary>
        /// With addAsCurrentContainer true, the marker is added to the current container and then
        /// entered, so content parsed afterwards nests inside it until some later exit. With false,
        /// the marker is placed only when parsing is inside a field. Otherwise it is built and
        /// registered in the comment context but added to no container.
        /// </summary>
        public virtual void Consume(
            string commentId,
            bool addAsCurrentContainer = true)
        {
            var commentText = string.Empty;
            var commentParagraphs = _commentParserContext.FindByCommentId(commentId);

            var firstCommentParagraph = commentParagraphs.FirstOrDefault();
            // No stored paragraphs for this id: no text, no marker, and no comment context entry
            // are created.
            if (firstCommentParagraph == null)
            {
                return;
            }

            commentText = CreateCommentText(commentParagraphs, commentText);
            var commentMarker = CreateCommentMarker(firstCommentParagraph, commentText, commentId);

            if (addAsCurrentContainer)
            {
                _docxParserContext.AddElementInCurrentContainer(commentMarker);
                _docxParserContext.EnterCurrentContainer(commentMarker);
            }
            else
            {
                if (_complexFieldParserContext.FieldContextProperties.IsInsideField)
                {
                    // Inside a field, the marker goes into a new custom paragraph unit with an
                    // empty ContextInfo, and that unit is added as a sub-paragraph unit instead of
                    // touching the current container.
                    var paragraphUnit = _garletorFrameworkService.CreateCustomParagraphUnit(new ContextInfo());
                    paragraphUnit.Source.Add(commentMarker);
                    _docxParserContext.AddSubparagraphUnit(paragraphUnit);
                }
            }
        }

        /// <summary>
        /// Appends the text of each paragraph in order onto the seed commentText, then trims the
        /// result. A paragraph whose default context has SubParagraphUnitCount metadata makes the
        /// loop skip that many following paragraphs, so their text is left out.
        /// </summary>
        private static string CreateCommentText(
            ICollection<IParagraphUnit> commentParagraphs,
            string commentText)
        {
            var subParagraphUnitCount = 0;
            var commentTextBuilder = new StringBuilder(commentText);
            foreach (var commentParagraph in commentParagraphs)
            {
                if (subParagraphUnitCount > 0)
                {
                    subParagraphUnitCount--;
                    continue;
                }
                // TryParse leaves the counter at 0 when the value isn't a number, so nothing is
                // skipped then.
                if (commentParagraph.DefaultContextContainsMetadata("SubParagraphUnitCount"))
                {
                    int.TryParse(
                        commentParagraph.GetDefaultContextMetadata("SubParagraphUnitCount"),
                        out subParagraphUnitCount);
                }

                // Text items add their text. A placeholder adds only the first that applies: its
                // SkippedContent metadata, its SpecialCharacterPlaceholder metadata, or the string
                // recovered from a symbolExtension tag. Other items add nothing.
                foreach (var item in commentParagraph.Source.AllSubItems)
                {
                    var textItem = item as IText;
                    if (textItem != null)
                    {
                        commentTextBuilder.Append(textItem.Properties.Text);
                    }
                    else
                    {
                        var placeholderItem = item as IPlaceholderTag;
                        if (placeholderItem != null)
                        {
                            if (placeholderItem.Properties.MetaDataContainsKey("SkippedContent"))
                            {
                                commentTextBuilder.Append(placeholderItem.Properties.GetMetaData("SkippedContent"));
                                continue;
                            }
                            if (placeholderItem.Properties.MetaDataContainsKey("SpecialCharacterPlaceholder"))
                            {
                                commentTextBuilder.Append(placeholderItem.Properties.GetMetaData("SpecialCharacterPlaceholder"));
                                continue;
                            }
                            if (placeholderItem.Properties.TagContent.StartsWith("<symbolExtension ", System.StringComparison.Ordinal))
                            {
                                commentTextBuilder.Append(EmojiParserProcessorCommon.GetStringFromSymbolExtensionPlaceholder(placeholderItem));
                            }
                        }
                    }
                }
                // The test uses the total count minus the pending skip count, not the position.
                // Three plain paragraphs give 3 - 0 = 3, so each one, the last included, gets a
                // newline, and Trim drops the trailing one. Two paragraphs where the first
                // declares 1 give 2 - 1 = 1: no newline, and the second is skipped. A single
                // paragraph gets none.
                if (commentParagraphs.Count - subParagraphUnitCount > 1)
                {
                    commentTextBuilder.Append(System.Environment.NewLine);
                }
            }

            commentText = commentTextBuilder.ToString().Trim();
            return commentText;
        }

        /// <summary>
        /// Author and date come only from the w:author and w:date metadata of the first paragraph.
        /// The comment has Low severity and is stored in the comment context under commentId before
        /// the marker wrapping it is returned.
        /// </summary>
        private ICommentMarker CreateCommentMarker(
            IParagraphUnit firstCommentParagraph,
            string commentText,
            string commentId)
        {
            var author = firstCommentParagraph.GetDefaultContextMetadata("w:author");
            var date = firstCommentParagraph.GetDefaultContextMetadata("w:date");

            var commentProperties = _garletorFrameworkService.CreateCommentProperties();
            var comment = _garletorFrameworkService.CreateComment(
                commentText,
                author,
                Severity.Low);

            var iso8601DateTime = _dateTimeProcessorService.ConvertToDateTime(date);
            // If the date can't be converted, Date is never assigned and keeps the value the
            // comment was created with.
            if (iso8601DateTime.HasValue)
            {
                comment.Date = iso8601DateTime.Value;
            }
            commentProperties.Add(comment);

            _commentParserContext.AddComment(commentId, commentProperties);

            return _garletorFrameworkService.CreateCommentMarker(commentProperties);
        }
    }
}
