/*
 * Chooses how a content control is processed. It asks the tag type service whether the current
 * control is a block one, resolves the block processing service from the container if it is, and
 * otherwise resolves the inline one.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.ContentControls
{
	internal class ContentControlProcessingServiceFactory
	{
		private readonly Container _container;
		private readonly StructureDocumentTagTypeService _structureDocumentTagTypeService;

		public ContentControlProcessingServiceFactory(Container container, StructureDocumentTagTypeService structureDocumentTagTypeService)
		{
			_container = container;
			_structureDocumentTagTypeService = structureDocumentTagTypeService;
		}

		public virtual IContentControlProcessingService GetProcessingService()
		{
			if (_structureDocumentTagTypeService.IsBlockContentControl())
			{
				return _container.Resolve<BlockContentControlProcessingService>();
			}

			return _container.Resolve<InlineContentControlProcessingService>();
		}
	}
}
