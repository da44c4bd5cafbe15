/*
 * Answers whether the current position lies inside a simple field, using the scope stack of the
 * entity scope context and the field type read by the simple field parser context. A field counts
 * as not translatable when FieldWithoutTranslatableContentService lists its type.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class FieldScopeContextService
    {
        private readonly SimpleFieldParserProcessingContext _simpleFieldParserProcessingContext;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly FieldWithoutTranslatableContentService _fieldWithoutTranslatableContentService;

        public FieldScopeContextService(SimpleFieldParserProcessingContext simpleFieldParserProcessingContext,
            EntityScopeContext entityScopeContext,
            FieldWithoutTranslatableContentService fieldWithoutTranslatableContentService)
        {
            _simpleFieldParserProcessingContext = simpleFieldParserProcessingContext;
            _entityScopeContext = entityScopeContext;
            _fieldWithoutTranslatableContentService = fieldWithoutTranslatableContentService;
        }

        public virtual bool IsInsideNotTranslatableSimpleField(Entity entity = null)
        {
            var isNotTranslatableField = new System.Func<Entity, bool>(e =>
            {
                var fieldType = _simpleFieldParserProcessingContext.GetFieldType(e);
                return _fieldWithoutTranslatableContentService.IsNotTranslatableField(fieldType);
            });

            // For a start tag only the parent scopes are checked, so the field the start tag
            // itself opens is not counted. Otherwise, including when no entity is passed, every
            // current scope is checked.
            if (IsStartFieldTag(entity))
                return _entityScopeContext.AllParentScopes.Any(isNotTranslatableField);

            return _entityScopeContext.Scopes.Any(isNotTranslatableField);
        }

        public virtual bool IsInsideOtherSimpleField()
        {
            // True when an earlier w:fldSimple scope exists on the scope stack.
            return _entityScopeContext.PreviousScope("w:fldSimple") != null;
        }

        private static bool IsStartFieldTag(Entity entity)
        {
            return entity != null && entity.EntityType == EntityType.StartTag;
        }
    }
}
