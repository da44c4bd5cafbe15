/*
 * Handles compatExt elements in drawing markup. It finds the alternative-description paragraph
 * unit for the drawing's current illustration and takes its translated text. That text is recorded
 * against the element's spid attribute in the form-control alt-text context. The route writes
 * nothing and does not mark the entity handled, so the element itself goes through dispatch
 * unchanged.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings
{
	internal class CompatExtensionWriterRoute : IRoute<Entity>
	{
		private readonly DrawingWriterContext _drawingWriterContext;
		private readonly FormControlAlternativeTextWriterContext _formControlAlternativeTextWriterContext;
		private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;

		public CompatExtensionWriterRoute(
			DrawingWriterContext drawingWriterContext,
			FormControlAlternativeTextWriterContext formControlAlternativeTextWriterContext,
			ParagraphUnitTextExtractor paragraphUnitTextExtractor)
		{
			_drawingWriterContext = drawingWriterContext;
			_formControlAlternativeTextWriterContext = formControlAlternativeTextWriterContext;
			_paragraphUnitTextExtractor = paragraphUnitTextExtractor;
		}

		public bool CanHandle(Entity entity)
		{
			// The match is on the local name alone, so both the start tag and the end tag of
			// compatExt reach Handle.
			if (!entity.LocalNameIs("compatExt"))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			var altDescriptionParagraphUnit = _drawingWriterContext.GetAltDescriptionParagraphUnit(
				_drawingWriterContext.CurrentIllustrationId);
			// When the current illustration has no alt description, no reference is recorded.
			if (altDescriptionParagraphUnit == null)
			{
				return;
			}

			// The extracted text is passed on without a null check, whatever its value.
			var translation = _paragraphUnitTextExtractor
				.ExtractBackwardConvertedTextInAttributeFromActiveParagraph(altDescriptionParagraphUnit);
			_formControlAlternativeTextWriterContext.AddAlternativeTextReference(
				entity.GetAttributeValue("spid"),
				translation);
		}
	}
}
