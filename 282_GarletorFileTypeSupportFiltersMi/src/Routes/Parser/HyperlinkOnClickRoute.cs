/*
 * Handles a:hlinkClick entities, but only while at least one of several drawing-property elements
 * is in scope. It first makes sure the relationships of the file being parsed are processed,
 * except on end tags. It then marks the entity handled. Finally it sends the entity to the
 * diagram-point consumer when the current relationship file path contains diagrams\_rels\, and to
 * the general hyperlink consumer otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	internal class HyperlinkOnClickRoute
	{
		private readonly DocxParserProcessingContext _context;
		private readonly EntityScopeContext _entityScopeContext;
		private readonly RelationshipFilesProcessorService _relationshipFilesProcessorService;
		private readonly HyperlinkOnClickConsumer _hyperlinkOnClickConsumer;
		private readonly DiagramPointHyperlinkOnClickConsumer _diagramPointHyperlinkOnClickConsumer;
		private readonly RelationshipParserContext _relationshipParserContext;

		/// <summary>
		/// Names of enclosing elements that qualify a hyperlink. Any one of them being in scope is
		/// enough; they do not all need to be open.
		/// </summary>
		private static readonly List<string> ValidScopes = new List<string> { "wp:docPr", "wps:cNvPr", "pic:cNvPr", "wpg:cNvPr", "dgm14:cNvPr" };

		public HyperlinkOnClickRoute(DocxParserProcessingContext context, EntityScopeContext entityScopeContext, RelationshipFilesProcessorService relationshipFilesProcessorService,
			HyperlinkOnClickConsumer hyperlinkOnClickConsumer, DiagramPointHyperlinkOnClickConsumer diagramPointHyperlinkOnClickConsumer,
			RelationshipParserContext relationshipParserContext)
		{
			_context = context;
			_entityScopeContext = entityScopeContext;
			_relationshipFilesProcessorService = relationshipFilesProcessorService;
			_hyperlinkOnClickConsumer = hyperlinkOnClickConsumer;
			_diagramPointHyperlinkOnClickConsumer = diagramPointHyperlinkOnClickConsumer;
			_relationshipParserContext = relationshipParserContext;
		}

		public void Handle(Entity entity)
		{
			if (!CanHandle(entity.Name))
			{
				return;
			}

			ProcessDocumentRelationships(entity);

			_context.SetEntityHandled();

			// A plain substring test with backslash separators. A path such as
			// word\diagrams\_rels\x.rels goes to the diagram consumer, while a path without that
			// fragment falls through to the general consumer.
			if (_relationshipParserContext.CurrentParsedFileName.Contains(@"diagrams\_rels\"))
			{
				_diagramPointHyperlinkOnClickConsumer.Consume(entity);
				return;
			}

			_hyperlinkOnClickConsumer.Consume(entity);
		}

		private void ProcessDocumentRelationships(Entity entity)
		{
			// End tags skip this step, so relationship processing is triggered on the opening side
			// of the element before either consumer receives it.
			if (entity.EntityType != EntityType.EndTag)
			{
				_relationshipFilesProcessorService.ProcessRelationshipsForCurrentParsedFileIfNotDoneYet();
			}
		}

		private bool CanHandle(string entityName)
		{
			// The name is checked first, so scope lookups happen only for a:hlinkClick, and Any
			// stops at the first scope found.
			return entityName == "a:hlinkClick" && ValidScopes.Any(scope => _entityScopeContext.IsInScope(scope));
		}
	}
}
