/*
 * Handles DrawingML hyperlink entities that sit inside one of the non-visual property scopes
 * listed in ValidScopes. A match needs both the DrawingML hyperlink name and at least one of those
 * scopes reported as active by the EntityScopeContext. Handle then runs three steps in order. It
 * processes relationships for the currently parsed file when the entity type is not None. It
 * passes the entity to the HyperlinkOnClickConsumer. Finally it calls SetEntityHandled on the
 * shared DocxParserContext.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class HyperlinkOnClickRoute : IRoute<Entity>
    {
        /// <summary>
        /// Scopes in which a DrawingML hyperlink is taken by this route; the same hyperlink name
        /// outside all five scopes is not matched here.
        /// </summary>
        private static readonly List<string> ValidScopes = new List<string>
        {
            EntityName.Inline.DocProperties,
            EntityName.ShapeRelated.CNVPr,
            EntityName.Picture.CNVPr,
            EntityName.ShapeGroup.CNVPr,
            EntityName.DiagramDrawing.CNVPr
        };

        private readonly DocxParserContext _docxParserContext;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly RelationshipFilesProcessorService _relationshipFilesProcessorService;
        private readonly HyperlinkOnClickConsumer _hyperlinkOnClickConsumer;

        public HyperlinkOnClickRoute(DocxParserContext docxParserContext, EntityScopeContext entityScopeContext,
                                          RelationshipFilesProcessorService relationshipFilesProcessorService,
                                          HyperlinkOnClickConsumer hyperlinkOnClickConsumer)
        {
            _docxParserContext = docxParserContext;
            _entityScopeContext = entityScopeContext;
            _relationshipFilesProcessorService = relationshipFilesProcessorService;
            _hyperlinkOnClickConsumer = hyperlinkOnClickConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            return CanHandle(entity.Name);
        }

        public void Handle(Entity entity)
        {
            ProcessDocumentRelationships(entity);

            _hyperlinkOnClickConsumer.Consume(entity);

            _docxParserContext.SetEntityHandled();
        }

        private void ProcessDocumentRelationships(Entity entity)
        {
            // Entities of type None skip relationship processing; any other type triggers it, and
            // it covers the whole current parsed file rather than this entity alone.
            if (entity.EntityType != EntityType.None)
            {
                _relationshipFilesProcessorService.ProcessRelationshipsForCurrentParsedFile();
            }
        }

        private bool CanHandle(string entityName)
        {
            // The name is compared first, so scope lookups happen only for hyperlink entities, and
            // Any stops at the first scope that is active.
            return entityName == EntityName.DrawingML.HyperLink && ValidScopes.Any(scope => _entityScopeContext.IsInScope(scope));
        }
    }
}
