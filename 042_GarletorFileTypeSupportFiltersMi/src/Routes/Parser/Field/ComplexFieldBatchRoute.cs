using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
    /// <summary>
    /// Keeps every entity read inside a complex field in the field's markup, as the simple field
    /// batch route does for simple fields.
    /// </summary>
    internal class ComplexFieldBatchRoute : IRoute<Entity>
    {
        private readonly ComplexFieldParserContext _complexFieldParserContext;
        private readonly RelationshipParserContext _relationshipParserContext;

        public ComplexFieldBatchRoute(ComplexFieldParserContext complexFieldParserContext, RelationshipParserContext relationshipParserContext)
        {
            _complexFieldParserContext = complexFieldParserContext;
            _relationshipParserContext = relationshipParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Entities of another part read in the middle of the field (a note, a comment) are not
            // the field's.
            return _complexFieldParserContext.FieldContextProperties.IsInsideField &&
                   _complexFieldParserContext.CurrentFieldFileName == _relationshipParserContext.CurrentParsedRelationshipFileName;
        }

        public void Handle(Entity entity)
        {
            _complexFieldParserContext.CurrentField.Add(entity);
        }
    }
}
