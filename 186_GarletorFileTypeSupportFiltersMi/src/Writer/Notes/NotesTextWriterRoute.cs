/*
 * A notes route that accepts every markup entity and passes each one to the Write method of the
 * drawing text writer service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Notes
{
	internal class NotesTextWriterRoute : IRoute<Entity>
	{
		private readonly DrawingTextWriterService _drawingTextWriterService;

		public NotesTextWriterRoute(DrawingTextWriterService drawingTextWriterService)
		{
			_drawingTextWriterService = drawingTextWriterService;
		}

		public bool CanHandle(Entity entity)
		{
			// There is no filtering, so start tags, end tags and any other entity are all
			// accepted.
			return true;
		}

		public void Handle(Entity entity)
		{
			_drawingTextWriterService.Write(entity);
		}
	}
}
