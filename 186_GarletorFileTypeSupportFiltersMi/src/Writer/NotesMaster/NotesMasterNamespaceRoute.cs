/*
 * Sends the opening notesMaster element to the namespaces service so the part's XML namespaces get
 * handled, and declines every other entity.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.NotesMaster
{
	internal class NotesMasterNamespaceRoute : IRoute<Entity>
	{
		private readonly DrawingTextFileNamespacesService _drawingTextFileNamespacesService;

		public NotesMasterNamespaceRoute(DrawingTextFileNamespacesService drawingTextFileNamespacesService)
		{
			_drawingTextFileNamespacesService = drawingTextFileNamespacesService;
		}

		public bool CanHandle(Entity entity)
		{
			// Both tests must pass. An end tag named notesMaster, or a start tag with any other
			// name, returns false.
			if (!entity.LocalNameIs("notesMaster") || !entity.IsStartTag())
				return false;

			return true;
		}

		public void Handle(Entity entity)
		{
			_drawingTextFileNamespacesService.HandleXmlNamespaces(entity);
		}
	}
}
