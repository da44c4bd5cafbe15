/*
 * Sends the opening sldMaster element to DrawingTextFileNamespacesService, which processes the
 * root element's XML namespace declarations.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideMasters
{
	internal class SlideMasterNamespacesRoute : IRoute<Entity>
	{
		private readonly DrawingTextFileNamespacesService _drawingTextFileNamespacesService;

		public SlideMasterNamespacesRoute(DrawingTextFileNamespacesService drawingTextFileNamespacesService)
		{
			_drawingTextFileNamespacesService = drawingTextFileNamespacesService;
		}

		public bool CanHandle(Entity entity)
		{
			// Both the local-name check and the start-tag check must pass, so the closing
			// sldMaster tag and every other element are declined.
			if (!entity.LocalNameIs("sldMaster") || !entity.IsStartTag())
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			_drawingTextFileNamespacesService.HandleXmlNamespaces(entity);
		}
	}
}
