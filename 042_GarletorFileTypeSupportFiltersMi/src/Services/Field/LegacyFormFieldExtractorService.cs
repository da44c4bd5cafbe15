/*
 * Moves translatable text out of legacy Word form fields into separate sub-paragraph units: help
 * text, drop-down list entries and the default text of text fields. Each extractor first skips
 * everything when the field being parsed has a non-translatable type section, then skips a missing
 * or empty w:val. The shared step builds a text sub-paragraph with the given context and tags it
 * with its element type. It then registers the unit with the parser context and overwrites w:val
 * with the new unit's id.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Factory;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field
{
	internal class LegacyFormFieldExtractorService
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly FieldParserContextFactory _fieldParserContextFactory;
		private readonly SubParagraphUnitService _subParagraphUnitService;

		public LegacyFormFieldExtractorService(DocxParserContext docxParserContext, FieldParserContextFactory fieldParserContextFactory, SubParagraphUnitService subParagraphUnitService)
		{
			_docxParserContext = docxParserContext;
			_fieldParserContextFactory = fieldParserContextFactory;
			_subParagraphUnitService = subParagraphUnitService;
		}

		public void ExtractHelpTextForTranslation(Entity entity, LegacyFormFieldExtractorServiceConfiguration configuration)
		{
			if (ShouldIgnoreContent())
			{
				return;
			}

			// Help text is taken only when w:type is exactly "text". Its context data comes from
			// the configuration's factory, called once per extraction.
			var type = entity.GetAttributeValue("w:type");
			if (type != "text")
			{
				return;
			}

			var textValue = entity.GetAttributeValue("w:val");
			if (string.IsNullOrEmpty(textValue))
			{
				return;
			}

			var contextData = configuration.ContextDataFactory();
			ExtractTextValueForTranslation(entity, textValue, contextData, configuration.ElementType);
		}

		public void ExtractListEntryForTranslation(Entity entity)
		{
			if (ShouldIgnoreContent())
			{
				return;
			}

			var textValue = entity.GetAttributeValue("w:val");
			if (string.IsNullOrEmpty(textValue))
			{
				return;
			}

			var contextData = CustomContextDataFactory.CreateDropDownFormFieldListEntryContextData();
			ExtractTextValueForTranslation(entity, textValue, contextData, LegacyFormFieldElementType.ListEntry);
		}

		public virtual void ExtractDefaultTextForTranslation(Entity entity)
		{
			if (ShouldIgnoreContent())
			{
				return;
			}

			var textValue = entity.GetAttributeValue("w:val");
			if (string.IsNullOrEmpty(textValue))
			{
				return;
			}

			var contextData = CustomContextDataFactory.CreateTextFormFieldContextData();
			ExtractTextValueForTranslation(entity, textValue, contextData, LegacyFormFieldElementType.DefaultText);
		}

		protected virtual bool ShouldIgnoreContent()
		{
			// Answers for whichever field the factory's context holds as current at call time;
			// subclasses may override it.
			return _fieldParserContextFactory.Context.CurrentField.HasNonTranslatableTypeSection;
		}

		private void ExtractTextValueForTranslation(Entity entity, string textValue, StandardContextTypes.ContextData contextData, LegacyFormFieldElementType elementType)
		{
			var subParagraphUnit = _subParagraphUnitService.CreateTextSubParagraphUnit(textValue, contextData);
			// Stores the enum name, for example ListEntry, as default context metadata under
			// FormFieldElementType.
			subParagraphUnit.SetDefaultContextMetadata("FormFieldElementType", elementType.ToString());
			_docxParserContext.AddSubparagraphUnit(subParagraphUnit);

			// The unit id replaces the source text in the attribute, tying the element to the
			// registered unit.
			entity.SetAttribute("w:val", subParagraphUnit.Properties.ParagraphUnitId.Id);
		}
	}
}
