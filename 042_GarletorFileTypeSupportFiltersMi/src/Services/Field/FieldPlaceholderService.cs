using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.PlaceholderBuilders;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field
{
    /// <summary>
    /// Puts a placeholder in place of the field being read. The placeholder shows the field's type
    /// (and its result when that is short text) and keeps the field's markup in its metadata,
    /// which the writer writes back (see FieldPlaceholderFound).
    /// </summary>
    internal abstract class FieldPlaceholderService
    {
        private const int DisplayedValueLength = 15;

        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly DocxParserContext _docxParserContext;
        private readonly RecreateInstructionTextParserService _recreateInstructionTextParserService;
        private readonly DocxTextConversionService _docxTextConversionService;

        protected FieldPlaceholderService(GarletorFrameworkService garletorFrameworkService, DocxParserContext docxParserContext,
            RecreateInstructionTextParserService recreateInstructionTextParserService, DocxTextConversionService docxTextConversionService)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _docxParserContext = docxParserContext;
            _recreateInstructionTextParserService = recreateInstructionTextParserService;
            _docxTextConversionService = docxTextConversionService;
        }

        public FieldPlaceholder Placeholder => new FieldPlaceholder(this);

        protected abstract FieldParserContext Context { get; }

        protected abstract bool IsComplexField { get; }

        /// <summary>
        /// The instruction text the field was read with, as markup.
        /// </summary>
        protected abstract string InstructionTextMarkup { get; }

        /// <summary>
        /// The instruction text the field was read with, as text.
        /// </summary>
        private string InstructionText => _docxTextConversionService.ConvertForward(InstructionTextMarkup);

        /// <summary>
        /// Metadata with the field's markup, under the keys of its kind of field.
        /// </summary>
        protected abstract void SetFieldMarkupMetadata(IPlaceholderTag placeholder, string instructionText);

        /// <summary>
        /// Metadata with the instruction text whose translatable parts were taken out.
        /// </summary>
        protected abstract void SetUpdatedInstructionTextMetadata(IPlaceholderTag placeholder, string updatedInstructionText);

        /// <summary>
        /// The content of the current container (the field's dummy tag pair) is replaced by the
        /// placeholder.
        /// </summary>
        public virtual void AddPlaceholder(bool extractInstructionText)
        {
            var field = Context.CurrentField;
            var fieldName = Context.CurrentFieldNamesFromInstructionText[FieldNames.MainName];
            var placeholder = CreatePlaceholder(field, fieldName);

            SetFieldMarkupMetadata(placeholder, InstructionText);
            placeholder.TagProperties.SetMetaData("FieldType", fieldName);
            placeholder.TagProperties.SetMetaData("TagType", "Field");
            if (field.HasNonTranslatableTypeSection)
            {
                placeholder.TagProperties.SetMetaData("HasNonTranslatableTypeSection", bool.TrueString);
            }

            if (extractInstructionText && !field.HasNonTranslatableTypeSection)
            {
                ExtractInstructionText(placeholder, field);
            }

            var container = _docxParserContext.CurrentContainer;
            container.Clear();
            container.Add(placeholder);
        }

        private void ExtractInstructionText(IPlaceholderTag placeholder, IFieldContent field)
        {
            var subParagraphsBefore = _docxParserContext.SubparagraphUnits.Count;
            var instructionText = InstructionText;
            var updatedInstructionText = _recreateInstructionTextParserService.RecreateInstructionText(InstructionTextMarkup,
                placeholder.TagProperties.TagId.Id, field.InstructionTextFeatures, IsComplexField);

            if (_docxParserContext.SubparagraphUnits.Count > subParagraphsBefore)
            {
                placeholder.TagProperties.SetMetaData("FieldHasInstructionTranslatable", bool.TrueString);
            }

            if (field.InstructionTextFeatures.IsTranslatable)
            {
                // The argument of a SET or user information field is the text of the field's
                // result, which is translated as its content.
                placeholder.TagProperties.SetMetaData("UserInfoHasTranslatableInstrText", bool.TrueString);
                placeholder.TagProperties.SetMetaData("InstructionTextGuid", field.InstructionTextFeatures.InstructionTextGuid);
            }

            if (updatedInstructionText != instructionText)
            {
                SetUpdatedInstructionTextMetadata(placeholder, updatedInstructionText);
            }
        }

        private IPlaceholderTag CreatePlaceholder(IFieldContent field, string fieldName)
        {
            var value = ResultText(field.Value).TrimStringForDrarovexDisplay(DisplayedValueLength);
            var tagContent = string.IsNullOrEmpty(value)
                ? string.Format("<field name=\"{0}\"/>", fieldName)
                : string.Format("<field name=\"{0}\" value=\"{1}\"/>", fieldName, System.Security.SecurityElement.Escape(value));
            var placeholder = _garletorFrameworkService.CreatePlaceholder(tagContent);
            placeholder.Properties.DisplayText = string.IsNullOrEmpty(value) ? fieldName : value;
            return placeholder;
        }

        /// <summary>
        /// The text of the field's result as it was shown.
        /// </summary>
        private static string ResultText(IEnumerable<Entity> result)
        {
            var text = new System.Text.StringBuilder();
            var insideText = false;
            foreach (var entity in result)
            {
                if (entity.Name == "w:t")
                {
                    insideText = entity.IsStartTag();
                    continue;
                }

                if (insideText && entity.IsTextOrWhitespace())
                {
                    text.Append(entity.Value);
                }
            }

            return text.ToString();
        }
    }
}
