/*
 * Identifies field types whose nested content is not translatable. For complex fields of such a
 * type, it decides which entity type a w:fldChar marker is processed as. It reads and updates the
 * nesting counter in the complex field context, which ComplexFieldDispatchConfigurationService
 * also changes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class FieldWithoutTranslatableContentService
    {
        private readonly ComplexFieldParserProcessingContext _complexFieldParserProcessingContext;

        public FieldWithoutTranslatableContentService(ComplexFieldParserProcessingContext complexFieldParserProcessingContext)
        {
            _complexFieldParserProcessingContext = complexFieldParserProcessingContext;
        }

        public virtual bool IsNotTranslatableField(string fieldType)
        {
            // A null or empty type is never treated as not translatable.
            return !string.IsNullOrEmpty(fieldType) && FieldConstants.PlaceholderWithNotTranslatableNestedContent.ContainsKey(fieldType);
        }

        public virtual EntityType GetEntityTypeForProcessingNotTranslatableComplexField(Entity entity)
        {
            var fieldCharacterType = _complexFieldParserProcessingContext.GetFieldCharacterType(entity);

            // A nonzero nesting count means the marker belongs to an inner field, so it yields
            // None.
            if (_complexFieldParserProcessingContext.NumberOfInnerFields != 0)
                return EntityType.None;

            return GetEntityTypeForProcessing(entity, fieldCharacterType);
        }

        private EntityType GetEntityTypeForProcessing(Entity entity, string fieldCharacterType)
        {
            switch (fieldCharacterType)
            {
                // A separate marker at depth zero opens the non-translatable content. It appends
                // an opening run element and the marker's own tag content to the last field,
                // raises the count to 1 so that inner markers yield None, and returns a start tag.
                // The matching end marker brings the count back to 0 and yields an end tag.
                case "separate":
                    UpdateFieldContentWithSeparateParentRun(entity);
                    SetInitialComplexFieldsNumber();
                    return EntityType.StartTag;

                case "end":
                    return EntityType.EndTag;

                default:
                    return EntityType.None;
            }
        }

        private void SetInitialComplexFieldsNumber()
        {
            _complexFieldParserProcessingContext.NumberOfInnerFields += 1;
        }

        private void UpdateFieldContentWithSeparateParentRun(Entity entity)
        {
            _complexFieldParserProcessingContext.AddRunToLastField("<w:r>");
            _complexFieldParserProcessingContext.AddRunToLastField(entity.ToTagContent());
        }
    }
}
