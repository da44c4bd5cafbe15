/*
 * A catch-all notes master route that accepts every entity and passes it to the drawing text
 * fallback writer service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.NotesMaster
{
	internal class NotesMasterFallbackWriterRoute : IRoute<Entity>
	{
		private readonly DrawingTextFallbackWriterService _drawingTextFallbackWriterService;

		public NotesMasterFallbackWriterRoute(DrawingTextFallbackWriterService drawingTextFallbackWriterService)
		{
			_drawingTextFallbackWriterService = drawingTextFallbackWriterService;
		}

		public bool CanHandle(Entity entity)
		{
			// Accepts all entities, and it is the last route registered in the notes master
			// dispatcher configuration.
			return true;
		}

		public void Handle(Entity entity)
		{
			_drawingTextFallbackWriterService.Write(entity);
		}
	}
}
