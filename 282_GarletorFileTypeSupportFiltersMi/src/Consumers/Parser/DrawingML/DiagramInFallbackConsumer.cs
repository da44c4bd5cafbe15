/*
 * Records where a diagram's data model lives when the diagram appears inside fallback markup. The
 * entity's r:dm relationship id is resolved to a path through the relationship context, and that
 * path is stored in the diagram context under the id of the last illustration property recorded.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.DrawingML
{
	internal class DiagramInFallbackConsumer
	{
		readonly DiagramParserContext _diagramParserContext;
		readonly RelationshipParserContext _relationshipParserContext;
		readonly IllustrationParserProcessingContext _illustrationParserContext;
		public DiagramInFallbackConsumer(DiagramParserContext diagramParserContext, RelationshipParserContext relationshipParserContext,
														IllustrationParserProcessingContext illustrationParserContext)
		{
			_diagramParserContext = diagramParserContext;
			_relationshipParserContext = relationshipParserContext;
			_illustrationParserContext = illustrationParserContext;
		}

		public virtual void Consume(Entity entity)
		{
			var dataModelRelationshipId = entity.GetAttributeValue("r:dm");
			var relationPath = _relationshipParserContext.GetValueForRelationshipId(dataModelRelationshipId);
			// The enclosing graphic frame must already have set LastIllustrationProperty, so this
			// consumer has to run after that frame is processed.
			var illustrationProperty = _illustrationParserContext.LastIllustrationProperty;
			var graphicFrameLocksElementId = illustrationProperty.Id;

			_diagramParserContext.SetDataModelInFallbackMetadata(graphicFrameLocksElementId, relationPath);
		}
	}
}
