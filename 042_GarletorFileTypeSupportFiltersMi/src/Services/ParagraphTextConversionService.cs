/*
 * Produces a paragraph unit's text for writing back into the document. Every variant starts from
 * the same step: it takes the active paragraph chosen by ActiveContentParagraphService and runs it
 * through symbol conversion. The variants differ only in the final pass. Element text goes through
 * DocxTextConversionService.ConvertBackward, attribute values go through its attribute-value
 * conversion, and instruction text gets no further pass.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
	internal class ParagraphTextConversionService
	{
		private readonly SymbolConversionService _symbolConversionService;
		private readonly DocxTextConversionService _docxTextConversionService;
		private readonly ActiveContentParagraphService _activeContentParagraphService;

		public ParagraphTextConversionService(
			SymbolConversionService symbolConversionService,
			DocxTextConversionService docxTextConversionService,
			ActiveContentParagraphService activeContentParagraphService)
		{
			_symbolConversionService = symbolConversionService;
			_docxTextConversionService = docxTextConversionService;
			_activeContentParagraphService = activeContentParagraphService;
		}

		public virtual string BackwardEntityConversion(IParagraphUnit paragraphUnit)
		{
			string textFromSymbolConversion = GetTextFromSymbolConversion(paragraphUnit);
			return _docxTextConversionService.ConvertBackward(textFromSymbolConversion);
		}

		/// <summary>
		/// For a text that goes into an attribute value: symbols are converted first and the
		/// result is escaped for an attribute.
		/// </summary>
		public virtual string BackwardEntityConversionInAttributes(IParagraphUnit paragraphUnit)
		{
			string textFromSymbolConversion = GetTextFromSymbolConversion(paragraphUnit);
			return _docxTextConversionService.ConvertBackwardForAttributeValue(textFromSymbolConversion);
		}

		/// <summary>
		/// Instruction text skips the DocxTextConversionService step and returns the
		/// symbol-converted text unchanged.
		/// </summary>
		public virtual string BackwardEntityConversionForInstructionText(IParagraphUnit paragraphUnit)
		{
			return GetTextFromSymbolConversion(paragraphUnit);
		}

		/// <summary>
		/// This is the shared first step, so all three outputs come from the same active paragraph.
		/// </summary>
		private string GetTextFromSymbolConversion(IParagraphUnit paragraphUnit)
		{
			IParagraph activeParagraph = _activeContentParagraphService.GetActiveParagraph(paragraphUnit);
			return _symbolConversionService.GetSubParagraphTargetText(activeParagraph);
		}
	}
}
