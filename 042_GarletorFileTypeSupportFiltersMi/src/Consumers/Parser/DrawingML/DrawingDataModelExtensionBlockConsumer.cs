/*
 * Resolves the drawing part of a diagram from an extension block in its data model and stores the
 * target path on the diagram context's relationship record. Nothing happens unless a parent
 * relationship file name is set. Otherwise the relId attribute is looked up in that file, and a
 * relationship record is created on demand before its Drawing path is set.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.DrawingML
{
    internal class DrawingDataModelExtensionBlockConsumer
    {
        private readonly DiagramParserContext _diagramParserContext;
        private readonly RelationshipParserContext _relationshipParserContext;

        public DrawingDataModelExtensionBlockConsumer(DiagramParserContext diagramParserContext,
                                                      RelationshipParserContext relationshipParserContext)
        {
            _diagramParserContext = diagramParserContext;
            _relationshipParserContext = relationshipParserContext;
        }

        public virtual void Consume(Entity entity)
        {
            // A null, empty or whitespace parent file name means there is no file to look the id
            // up in, so the entity is skipped.
            if (string.IsNullOrWhiteSpace(_diagramParserContext.ParentRelationshipFile))
            {
                return;
            }

            var relationshipFile = GetRelationshipFile(entity, "relId");
            // Creating the record here keeps the drawing path even when no diagram relationship
            // record exists yet.
            if (_diagramParserContext.DiagramRelationship == null)
            {
                _diagramParserContext.DiagramRelationship = new DiagramRelationshipFiles();
            }

            _diagramParserContext.DiagramRelationship.Drawing = relationshipFile;
        }

        private string GetRelationshipFile(Entity diagramEntity, string relationshipAttributeName)
        {
            var relationshipId = diagramEntity.GetAttributeValue(relationshipAttributeName);
            // The lookup is scoped to the parent relationship file. An unknown id gives a null
            // target, and that null still overwrites any earlier Drawing value.
            return _relationshipParserContext.GetRelationship(relationshipId, _diagramParserContext.ParentRelationshipFile)?.Target;
        }
    }
}
