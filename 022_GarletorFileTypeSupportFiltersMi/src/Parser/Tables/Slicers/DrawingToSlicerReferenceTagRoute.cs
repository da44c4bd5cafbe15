/*
 * Turns a slicer tag found inside a drawing's graphic frame into a new slicer record and hands
 * that record to the drawing currently being parsed. CanHandle accepts only opening slicer tags
 * that the scope context places under graphic and graphicData. Handle reads the slicer name, asks
 * the shared slicer context to create the record and gives it to the drawing context. The drawing
 * and the slicer cache data meet only through those two shared contexts.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables.Slicers
{
	/// <summary>
	/// Collects slicer name from graphic frame and passes it to drawing context.
	/// </summary>
	internal class DrawingToSlicerReferenceTagRoute : IRoute<Entity>
	{
		/// <summary>
		/// Read with GetAttributeValue, so it matches the attribute as written on the tag.
		/// </summary>
		private const string NameAttribute = "name";

		/// <summary>
		/// Tracks the tags enclosing the current entity and is used here to test the slicer tag's
		/// ancestry.
		/// </summary>
		private readonly EntityScopeContext _entityScopeContext;
		private readonly SlicerParserContext _slicerParserContext;
		private readonly DrawingContext _drawingContext;

		public DrawingToSlicerReferenceTagRoute(
			EntityScopeContext entityScopeContext,
			SlicerParserContext slicerParserContext,
			DrawingContext drawingContext)
		{
			_entityScopeContext = entityScopeContext;
			_slicerParserContext = slicerParserContext;
			_drawingContext = drawingContext;
		}

		/// <summary>
		/// Scope test comes after the cheap name test, so the ancestry lookup runs only for slicer
		/// start tags.
		/// </summary>
		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("slicer")
				|| entity.IsEndTag())
			{
				return false;
			}

			// A slicer tag outside a graphic frame is left to other routes.
			if (!_entityScopeContext.HasParents(entity, "graphic", "graphicData"))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Creates the slicer before attaching it, so the drawing context always gets the record
		/// that PrepareNewSlicer returns for this name.
		/// </summary>
		public void Handle(Entity entity)
		{
			var slicerName = entity.GetAttributeValue(NameAttribute);

			var slicer = _slicerParserContext.PrepareNewSlicer(slicerName);

			_drawingContext.SetSlicer(slicer);
		}
	}
}
