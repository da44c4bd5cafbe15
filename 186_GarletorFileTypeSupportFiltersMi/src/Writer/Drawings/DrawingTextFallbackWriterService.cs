/*
 * Writes an entity's markup unchanged, unless another handler sharing the dispatch context has
 * already written it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings
{
	internal class DrawingTextFallbackWriterService
	{
		private readonly DispatchContext _dispatchContext;
		private readonly DrawingTextWriterContext _drawingTextWriterContext;

		public DrawingTextFallbackWriterService(
			DispatchContext dispatchContext,
			DrawingTextWriterContext drawingTextWriterContext)
		{
			_dispatchContext = dispatchContext;
			_drawingTextWriterContext = drawingTextWriterContext;
		}

		public void Write(Entity entity)
		{
			// The handled flag applies to one entity only. It is cleared here so that it does not
			// stay set for the next entity.
			if (_dispatchContext.IsEntityHandled)
			{
				_dispatchContext.InvalidateEntityHandled();
				return;
			}

			_drawingTextWriterContext.MarkupWriter.Write(entity.ToString());
		}
	}
}
