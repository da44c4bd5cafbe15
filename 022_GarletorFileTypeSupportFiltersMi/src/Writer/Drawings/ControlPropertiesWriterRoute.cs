/*
 * Rewrites the opening controlPr tag of a form control so that its altText attribute holds the
 * translated alternative description. The paragraph unit is chosen by the shape id that
 * ControlWriterRoute stored, together with the current worksheet path. Its translated text is set
 * on a clone of the entity, and the clone is written straight to the worksheet writer. If there is
 * no paragraph unit or no translation, the entity stays unhandled and follows the normal dispatch
 * path.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings
{
	internal class ControlPropertiesWriterRoute : IRoute<Entity>
	{
		private readonly DrawingWriterContext _drawingWriterContext;
		private readonly FormControlAlternativeTextWriterContext _formControlAlternativeTextWriterContext;
		private readonly WorksheetWriterContext _worksheetWriterContext;
		private readonly DispatchContext _dispatchContext;
		private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;

		public ControlPropertiesWriterRoute(
			DrawingWriterContext drawingWriterContext,
			FormControlAlternativeTextWriterContext formControlAlternativeTextWriterContext,
			WorksheetWriterContext worksheetWriterContext,
			DispatchContext dispatchContext,
			ParagraphUnitTextExtractor paragraphUnitTextExtractor)
		{
			_formControlAlternativeTextWriterContext = formControlAlternativeTextWriterContext;
			_worksheetWriterContext = worksheetWriterContext;
			_dispatchContext = dispatchContext;
			_drawingWriterContext = drawingWriterContext;
			_paragraphUnitTextExtractor = paragraphUnitTextExtractor;
		}

		public bool CanHandle(Entity entity)
		{
			// End tags are excluded, so the rewrite happens once per element, on its opening tag.
			if (!entity.LocalNameIs("controlPr") || entity.IsEndTag())
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// This lookup depends on CurrentShapeId having been set by the enclosing control
			// element before controlPr is reached.
			var altDescriptionParagraphUnit = _drawingWriterContext.GetAltDescriptionParagraphUnitForFormControl(
				_formControlAlternativeTextWriterContext.CurrentShapeId,
				_worksheetWriterContext.RelativeWorksheetPath);
			if (altDescriptionParagraphUnit == null)
			{
				return;
			}

			var translation = _paragraphUnitTextExtractor
				.ExtractBackwardConvertedTextInAttributeFromActiveParagraph(altDescriptionParagraphUnit);

			if (translation == null)
			{
				return;
			}

			// The clone is edited rather than the original. The entity is marked handled, and then
			// the clone's markup is written in its place.
			var updatedEntity = entity.Clone();
			updatedEntity.SetAttributeByLocalName("altText", translation);
			_dispatchContext.SetEntityHandled();
			_worksheetWriterContext.WorksheetWriter.Write(updatedEntity.ToString());
		}
	}
}
