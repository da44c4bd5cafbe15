/*
 * A notes master route that accepts every entity and passes it to the Write method of the drawing
 * text writer service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.NotesMaster
{
	internal class NotesMasterTextWriterRoute : IRoute<Entity>
	{
		private readonly DrawingTextWriterService _drawingTextWriterService;

		public NotesMasterTextWriterRoute(DrawingTextWriterService drawingTextWriterService)
		{
			_drawingTextWriterService = drawingTextWriterService;
		}

		public bool CanHandle(Entity entity)
		{
			// Matches everything. It is registered third in the notes master dispatcher
			// configuration, ahead of the fallback route.
			return true;
		}

		public void Handle(Entity entity)
		{
			_drawingTextWriterService.Write(entity);
		}
	}
}
