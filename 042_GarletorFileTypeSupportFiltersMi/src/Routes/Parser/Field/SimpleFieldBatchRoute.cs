/*
 * While a simple field is open, adds every entity it sees to that field's buffer. It does so only
 * while the relationship file being parsed is the same file in which the field was opened.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
    internal class SimpleFieldBatchRoute : IRoute<Entity>
    {
        private readonly SimpleFieldParserContext _simpleFieldParserContext;
        private readonly RelationshipParserContext _relationshipParserContext;

        public SimpleFieldBatchRoute(SimpleFieldParserContext simpleFieldParserContext, RelationshipParserContext relationshipParserContext)
        {
            _simpleFieldParserContext = simpleFieldParserContext;
            _relationshipParserContext = relationshipParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            // The file-name comparison keeps entities parsed from a different relationship file
            // out of the open field, even while IsInsideField is still true.
            return _simpleFieldParserContext.FieldContextProperties.IsInsideField &&
                   _simpleFieldParserContext.CurrentFieldFileName == _relationshipParserContext.CurrentParsedRelationshipFileName;
        }

        public void Handle(Entity entity)
        {
            // CanHandle never inspects the entity itself. Start tags, end tags and every other
            // entity kind are therefore appended, in arrival order.
            _simpleFieldParserContext.CurrentField.Add(entity);
        }
    }
}
