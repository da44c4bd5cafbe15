/*
 * Chooses the processing service for the current content control by checking the parser context,
 * default text and tag type in a fixed order. The first match wins, so each control gets exactly
 * one service from the container. Inline processing is the fallback when no earlier check matches.
 * The context and checker services are injected once, so their answers must already describe the
 * control being parsed when GetProcessingService is called.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
	/// <summary>
	/// Factory that returns the appropriate processing service
	/// </summary>
	internal class ContentControlProcessingServiceFactory
	{
		private readonly Container _container;
		private readonly ContentControlParserContext _contentControlContext;
		private readonly DefaultTextCheckerService _defaultTextCheckerService;
		private readonly StructureDocumentTagTypeService _structureDocumentTagTypeService;

		public ContentControlProcessingServiceFactory(Core.Infrastructure.Container container, StructureDocumentTagTypeService structureDocumentTagTypeService, Context.ContentControls.ContentControlParserContext contentControlContext, DefaultTextCheckerService defaultTextCheckerService)
		{
			_container = container;
			_structureDocumentTagTypeService = structureDocumentTagTypeService;
			_contentControlContext = contentControlContext;
			_defaultTextCheckerService = defaultTextCheckerService;
		}

		/// <summary>
		/// Order matters: a deleted control that also holds default text or is a block still gets
		/// the empty service, and a block control with default text gets the default-text service
		/// rather than the block one.
		/// </summary>
		public virtual IContentControlProcessingService GetProcessingService()
		{
			if (_contentControlContext.HasApplicableDeletedContent)
			{
				return _container.Resolve<EmptyContentControlProcessingService>();
			}

			if (_defaultTextCheckerService.ContentControlContainsDefaultText())
			{
				return _container.Resolve<DefaultTextContentControlProcessingService>();
			}

			if (_structureDocumentTagTypeService.IsBlockContentControl())
			{
				return _container.Resolve<BlockContentControlProcessingService>();
			}

			// Reached only when the control is not deleted, has no default text and is not a block
			// control.
			return _container.Resolve<InlineContentControlProcessingService>();
		}
	}
}
