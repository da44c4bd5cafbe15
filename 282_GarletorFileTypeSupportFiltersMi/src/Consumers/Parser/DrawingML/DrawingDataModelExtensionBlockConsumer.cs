/*
 * Records which drawing part belongs to the current diagram. The relId attribute of a data model
 * extension element is resolved against the parent relationship file, and the result is stored as
 * Drawing on the DiagramParserContext's DiagramRelationship.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.DrawingML
{
    internal class DrawingDataModelExtensionBlockConsumer 
    {
        private readonly DiagramParserContext _diagramParserContext;
        private readonly RelationshipParserContext _relationshipParserContext;

        public DrawingDataModelExtensionBlockConsumer(DiagramParserContext diagramParserContext, RelationshipParserContext relationshipParserContext)
        {
            _diagramParserContext = diagramParserContext;
            _relationshipParserContext = relationshipParserContext;
        }

        public virtual void Consume(Entity entity)
        {
            // Without a parent relationship file there is nothing to resolve relId against, so the
            // element is ignored when that value is null, empty or whitespace.
            if (string.IsNullOrWhiteSpace(_diagramParserContext.ParentRelationshipFile))
                return;

            var relIdString = GetRelationshipFile(entity, "relId");

            // The relationship object is created on first use. An existing one keeps its other
            // members, and only Drawing is replaced.
            if (_diagramParserContext.DiagramRelationship == null)
            {
                _diagramParserContext.DiagramRelationship = new DiagramRelationshipFiles();
            }

            _diagramParserContext.DiagramRelationship.Drawing = relIdString;
        }

        private string GetRelationshipFile(Entity diagramEntity, string relationshipAttributeName)
        {
            var relId = diagramEntity.GetAttributeValue(relationshipAttributeName);
            var result = _relationshipParserContext.GetValueForRelationshipId(relId, _diagramParserContext.ParentRelationshipFile);

            return result;
        }
    }
}
