/*
 * Opens and closes the paragraph container around a paragraph's content and restores any open
 * complex-field structure across the paragraph boundary. A start tag saves the formatting state,
 * makes the paragraph the current container and, inside a complex field, rebuilds one dummy tag
 * pair per stored field property, plus a hyperlink pair for a HYPERLINK field. An end tag first
 * emits a pending comment, then unwinds those containers back to the paragraph, leaves it and
 * restores the formatting state, so calls must come in start–end pairs.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.Hyperlink;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser
{
    internal class PostOutputParagraphConsumer
    {
        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly CommentParserProcessingContext _commentContext;
        private readonly ComplexFieldParserProcessingContext _complexFieldParserContext;
        private readonly HyperlinkComplexFieldService _hyperlinkComplexFieldConsumer;
        private readonly StructureParagraphUnitForCommentConsumer _structureParagraphUnitForCommentConsumer;
        private readonly FieldProcessorService _fieldProcessorService;

        public PostOutputParagraphConsumer(DocxParserProcessingContext docxParserContext,
            CommentParserProcessingContext commentContext, ComplexFieldParserProcessingContext complexFieldParserContext, HyperlinkComplexFieldService hyperlinkComplexFieldConsumer,
            StructureParagraphUnitForCommentConsumer structureParagraphUnitForCommentConsumer, FieldProcessorService fieldProcessorService)
        {
            _docxParserContext = docxParserContext;
            _commentContext = commentContext;
            _complexFieldParserContext = complexFieldParserContext;
            _hyperlinkComplexFieldConsumer = hyperlinkComplexFieldConsumer;
            _structureParagraphUnitForCommentConsumer = structureParagraphUnitForCommentConsumer;
            _fieldProcessorService = fieldProcessorService;
        }

        public virtual void Consume(Entity entity)
        {
            PostOutputProcesses(entity);
        }

        private void PostOutputProcesses(Entity entity)
        {
            // Read once, before either branch runs, so start and end handling use the same value
            // for this entity.
            var isInsideComplexField = _complexFieldParserContext.IsInsideComplexField;
            if (entity.EntityType == EntityType.StartTag)
            {
                // The push here is matched by the pop at the end tag; the two must stay paired, or
                // formatting from one paragraph would carry into the next.
                _docxParserContext.PushFormattingState();
                _docxParserContext.SetParagraphWithChildrenAsCurrentContainer();
                if (isInsideComplexField)
                {
                    RecreateComplexFieldDummyTagPairs();
                }
            }
            if (entity.EntityType == EntityType.EndTag)
            {
                DisplayCommentIfExists();
                if (isInsideComplexField)
                {
                    RemoveComplexFieldDummyTagPairs();
                }
                _docxParserContext.ExitParagraphCurrentContainer();
                _docxParserContext.PopFormattingState();
            }
        }

        /// <summary>
        /// Each call nests one more dummy container under the paragraph. For example, with
        /// ComplexFieldPropertiesCount 2 and last token HYPERLINK, the paragraph gets two nested
        /// dummy pairs and a hyperlink pair inside them, three levels in all.
        /// </summary>
        private void RecreateComplexFieldDummyTagPairs()
        {
            for (var i = 0; i < _complexFieldParserContext.ComplexFieldPropertiesCount; i++)
            {
                _fieldProcessorService.SetDummyTagPairAsCurrentContainer();
            }
            var complexFieldTokenValue = _complexFieldParserContext.LastParsedFieldTokenValue;
            // Only an exact, case-sensitive match on "HYPERLINK" adds the hyperlink tag pair.
            if ("HYPERLINK" == complexFieldTokenValue)
            {
                _hyperlinkComplexFieldConsumer.CreateHyperlinkTagPair();
            }
        }

        /// <summary>
        /// Exits containers until the paragraph set at the start tag is current again, however many
        /// dummy or hyperlink pairs were opened. This relies on that paragraph still being in the
        /// container chain.
        /// </summary>
        private void RemoveComplexFieldDummyTagPairs()
        {
            while (!(_docxParserContext.CurrentContainer is IParagraph))
            {
                _docxParserContext.ExitCurrentContainer();
            }
        }

        private void DisplayCommentIfExists()
        {
            // A comment is emitted only once every paragraph tracked by the comment context is
            // closed.
            if (!_commentContext.AllParagraphsAreClosed())
            {
                return;
            }
            var currentCommentReferenceId = _commentContext.CurrentCommentReferenceId;
            if (string.IsNullOrEmpty(currentCommentReferenceId))
            {
                return;
            }
            // The id is cleared before the comment is consumed, so it is emitted at most once.
            // When TranslateComments is off, the id is still cleared and the comment is dropped.
            _commentContext.ResetCurrentCommentReferenceId();
            if (_docxParserContext.CommonSettings.TranslateComments)
            {
                _structureParagraphUnitForCommentConsumer.Consume(currentCommentReferenceId);
            }
        }
    }
}
