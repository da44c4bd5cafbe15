/*
 * Turns a generic field placeholder into a complex or simple placeholder message and publishes it.
 * For a complex field it records whether the tag properties contain
 * "UserInfoHasTranslatableInstrText". PublishField sets the new message as the current field in
 * FieldWriterContext, updates its start section and dirty flag through DirtyFieldService, and then
 * publishes it. The current field is removed afterwards in every case, even for a placeholder that
 * is neither complex nor simple and publishes nothing.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    using Context.Field;
    using Core.Infrastructure;
    using Core.Routes;
    using Framework.BilingualApi;
    using Infrastructure.Messages;
    using Services.Field;
    internal class FieldPlaceholderFoundRoute : IRoute<FieldPlaceholderFound>
    {
        private readonly FieldWriterContext _fieldWriterContext;
        private readonly FieldMarkupDataEventsPublisher _fieldMarkupDataEventsPublisher;
        private readonly DirtyFieldService _dirtyFieldService;

        public FieldPlaceholderFoundRoute(FieldWriterContext fieldWriterContext, FieldMarkupDataEventsPublisher fieldMarkupDataEventsPublisher, DirtyFieldService dirtyFieldService)
        {
            _fieldWriterContext = fieldWriterContext;
            _fieldMarkupDataEventsPublisher = fieldMarkupDataEventsPublisher;
            _dirtyFieldService = dirtyFieldService;
        }

        public bool CanHandle(FieldPlaceholderFound fieldPlaceholderFound)
        {
            return true;
        }

        public void Handle(FieldPlaceholderFound fieldPlaceholderFound)
        {
            // The complex check comes first, so a placeholder reporting both kinds is handled as
            // complex.
            if (fieldPlaceholderFound.IsComplexField)
            {
                var hasTranslatableInstructionText = fieldPlaceholderFound.Tag.TagProperties.MetaDataContainsKey("UserInfoHasTranslatableInstrText");
                PublishField<ComplexFieldPlaceholderFound>(new ComplexFieldPlaceholderFound(fieldPlaceholderFound.Tag), hasTranslatableInstructionText);
            }
            else if (fieldPlaceholderFound.IsSimpleField)
            {
                PublishField<SimpleFieldPlaceholderFound>(new SimpleFieldPlaceholderFound(fieldPlaceholderFound.Tag));
            }

            _fieldWriterContext.RemoveCurrentField();
        }

        /// <summary>
        /// Simple fields rely on the default false for the translatable-instruction flag.
        /// </summary>
        private void PublishField<T>(IFieldPlaceholderFound fieldPlaceholderFound, bool hasTranslatableInstrText = false ) where T : IMessage
        {
            _fieldWriterContext.SetCurrentField(fieldPlaceholderFound);

            SetTheFieldAsDirtyIfNecessary(fieldPlaceholderFound, hasTranslatableInstrText);

            _fieldMarkupDataEventsPublisher.PublishFieldPlaceholder<T>(fieldPlaceholderFound);
        }

        private void SetTheFieldAsDirtyIfNecessary(IFieldPlaceholderFound field, bool hasTranslatableInstructionText = false)
        {
            // The cast succeeds only when the message is a FieldPlaceholderFound. When it fails,
            // the disabled flag is false and the start section returned below is not applied.
            var paragraphPlaceholderField = field as FieldPlaceholderFound;
            // The flag is true only for a complex field whose instruction text is not
            // translatable.
            var hasDisabledTranslatableInstructionText = paragraphPlaceholderField is not null 
                                    && !hasTranslatableInstructionText 
                                    && paragraphPlaceholderField.IsComplexField;

            // DirtyFieldService is called for every field. It receives the field name, the current
            // start section and the disabled flag, and returns a start section.
            var fieldStartSection  = _dirtyFieldService.SetCorrespondingFieldDirtyStatus(field.FieldName, field.StartSection, hasDisabledTranslatableInstructionText);
            
            if (paragraphPlaceholderField is not null && !paragraphPlaceholderField.HasNonTranslatableTypeSection())
            {
                field.StartSection = fieldStartSection;
            }

            // For a field with disabled translatable instruction text, IsDirty keeps its existing
            // value.
            if (!hasDisabledTranslatableInstructionText)
            {
                field.IsDirty = _dirtyFieldService.IsDirtyField(field.FieldName);
            }
        }
    }
}
