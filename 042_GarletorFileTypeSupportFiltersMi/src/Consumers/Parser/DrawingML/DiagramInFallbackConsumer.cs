/*
 * Records where the data model file lives for a diagram inside a fallback block of the
 * illustration being parsed. It reads the relationship id from the entity's r:dm attribute and
 * resolves it through the relationship context to a target path. It then stores that path in the
 * diagram context, keyed by the current illustration's id.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.DrawingML
{
    internal class DiagramInFallbackConsumer
    {
        private readonly DiagramParserContext _diagramParserContext;
        private readonly RelationshipParserContext _relationshipParserContext;
        private readonly IllustrationParserContext _illustrationParserContext;

        public DiagramInFallbackConsumer(DiagramParserContext diagramParserContext,
                                         RelationshipParserContext relationshipParserContext,
                                         IllustrationParserContext illustrationParserContext)
        {
            _diagramParserContext = diagramParserContext;
            _relationshipParserContext = relationshipParserContext;
            _illustrationParserContext = illustrationParserContext;
        }

        public virtual void Consume(Entity entity)
        {
            var dataModelFileRelativePath = entity.GetAttributeValue("r:dm");

            // When no relationship matches the id, the null-conditional yields null, and that null
            // is stored as the path for this container.
            var dataModelFilePath = _relationshipParserContext.GetRelationship(dataModelFileRelativePath)?.Target;

            var currentIllustration = _illustrationParserContext.CurrentIllustration;
            // The illustration context must hold a current illustration, or reading its id fails.
            var containerId = currentIllustration.Id;
            _diagramParserContext.SetFallbackDataFilePath(containerId, dataModelFilePath);
        }
    }
}
