/*
 * Routes Word hyperlink entities to the HyperlinkConsumer, except while the current complex
 * field's instruction names a table field. Relationship processing for the parsed file runs first,
 * for entities whose type is not None. The entity is then marked handled on the shared
 * DocxParserContext whichever branch follows. The table-field test reads the
 * ComplexFieldParserContext's current instruction features, so that context must already describe
 * the field being parsed when this route runs.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class HyperlinkRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ComplexFieldParserContext _complexFieldParserContext;
        private readonly HyperlinkConsumer _hyperlinkConsumer;
        private readonly RelationshipFilesProcessorService _relationshipFilesProcessorService;

        public HyperlinkRoute(DocxParserContext docxParserContext, ComplexFieldParserContext complexFieldParserContext,
                              HyperlinkConsumer hyperlinkConsumer,
                              RelationshipFilesProcessorService relationshipFilesProcessorService)
        {
            _docxParserContext = docxParserContext;
            _complexFieldParserContext = complexFieldParserContext;
            _hyperlinkConsumer = hyperlinkConsumer;
            _relationshipFilesProcessorService = relationshipFilesProcessorService;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == EntityName.Hyperlink;
        }

        public void Handle(Entity entity)
        {
            if (entity.EntityType != EntityType.None)
            {
                _relationshipFilesProcessorService.ProcessRelationshipsForCurrentParsedFile();
            }

            // Handled is set before the table-field check, so a hyperlink inside a table field is
            // still flagged handled even though the consumer never sees it.
            _docxParserContext.SetEntityHandled();
            // Inside a table field the method returns here, after relationship processing and the
            // handled flag but before any consumption.
            if (FieldHelpers.IsTableField(_complexFieldParserContext.CurrentInstructionTextFeatures.FieldName))
            {
                return;
            }

            _hyperlinkConsumer.Consume(entity);
        }
    }
}
