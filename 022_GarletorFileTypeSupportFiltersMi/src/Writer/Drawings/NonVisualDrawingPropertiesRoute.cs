/*
 * Rewrites the alternative text of a drawing element as its markup is written. On each cNvPr start
 * tag it records the tag's id as the current illustration id. It then asks DrawingWriterContext
 * for translated alt-title and alt-description units for that id. When either exists, it writes a
 * clone of the tag with the title and/or descr attribute replaced by the extracted text and marks
 * the entity handled. Otherwise it leaves the entity unhandled.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Attribute = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Attribute;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings
{
	internal class NonVisualDrawingPropertiesRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly DrawingWriterContext _drawingWriterContext;
		private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;

		public NonVisualDrawingPropertiesRoute(
			DispatchContext dispatchContext,
			DrawingWriterContext drawingWriterContext,
			ParagraphUnitTextExtractor paragraphUnitTextExtractor)
		{
			_dispatchContext = dispatchContext;
			_drawingWriterContext = drawingWriterContext;
			_paragraphUnitTextExtractor = paragraphUnitTextExtractor;
		}

		public bool CanHandle(Entity entity)
		{
			// End tags are rejected, so only the opening cNvPr tag carrying the id, title and
			// descr attributes is processed.
			if (!entity.LocalNameIs("cNvPr") || entity.IsEndTag()) return false;

			return true;
		}

		public void Handle(Entity entity)
		{
			string illustrationId = entity.GetAttributeValue("id");
			// The id is recorded before the early return, so the context tracks the current
			// illustration even when it has no translated alt text.
			_drawingWriterContext.CurrentIllustrationId = illustrationId;

			IParagraphUnit altTitleParagraphUnit = _drawingWriterContext.GetAltTitleParagraphUnit(illustrationId);
			IParagraphUnit altDescriptionParagraphUnit = _drawingWriterContext.GetAltDescriptionParagraphUnit(illustrationId);

			// With neither unit present the entity is left unhandled and is not rewritten here.
			if (altTitleParagraphUnit == null && altDescriptionParagraphUnit == null) return;

			// Marks the entity handled, so the clone written below is this tag's output.
			_dispatchContext.SetEntityHandled();
			WriteUpdatedProperties(entity, altTitleParagraphUnit, altDescriptionParagraphUnit);
		}

		private void WriteUpdatedProperties(Entity entity, IParagraphUnit altTitleParagraphUnit, IParagraphUnit altDescParagraphUnit)
		{
			// The clone is changed, not the original entity; an attribute is replaced only when
			// its unit exists, so the other keeps its original value.
			Entity updatedEntity = entity.Clone();

			if (altTitleParagraphUnit != null)
			{
				string updatedAltTitle = ExtractAltText(altTitleParagraphUnit);
				updatedEntity.SetAttribute("title", updatedAltTitle);
			}

			if (altDescParagraphUnit != null)
			{
				var updatedAltDesc = ExtractAltText(altDescParagraphUnit);
				updatedEntity.SetAttribute("descr", updatedAltDesc);
			}

			_drawingWriterContext.MarkupWriter.Write(updatedEntity.ToString());
		}

		private string ExtractAltText(IParagraphUnit altTextParagraphUnit)
		{
			// Takes the text of the unit's active paragraph, converted back for use inside an XML
			// attribute.
			return _paragraphUnitTextExtractor.ExtractBackwardConvertedTextInAttributeFromActiveParagraph(altTextParagraphUnit);
		}
	}
}
