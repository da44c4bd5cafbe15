/*
 * Catch-all Entity route for slide masters: it accepts every entity and hands it unchanged to
 * DrawingTextFallbackWriterService, which does the actual writing.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideMasters
{
	internal class SlideMasterFallbackWriterRoute : IRoute<Entity>
	{
		private readonly DrawingTextFallbackWriterService _drawingTextFallbackWriterService;

		public SlideMasterFallbackWriterRoute(DrawingTextFallbackWriterService drawingTextFallbackWriterService)
		{
			_drawingTextFallbackWriterService = drawingTextFallbackWriterService;
		}

		/// <summary>
		/// Returns true unconditionally, so this route filters out no entity.
		/// </summary>
		public bool CanHandle(Entity entity)
		{
			return true;
		}

		public void Handle(Entity entity)
		{
			_drawingTextFallbackWriterService.Write(entity);
		}
	}
}
