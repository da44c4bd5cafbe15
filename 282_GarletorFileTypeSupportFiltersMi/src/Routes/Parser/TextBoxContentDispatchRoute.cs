/*
 * Detects a w:txbxContent entity, marks it handled in the shared parser context and hands its
 * entity type to the active dispatch service together with the text-box dispatch configuration, so
 * content inside text boxes is processed through that configuration. Any other entity name returns
 * without touching the context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	/// <summary>
	/// Contains the implementation of the route (step) that will handle content in w:txbxContent blocks.
	/// </summary>
	internal class TextBoxContentDispatchRoute
	{
		private readonly DocxParserProcessingContext _docxParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly TextBoxContentDispatchConfiguration _textBoxContentDispatchConfiguration;

		public TextBoxContentDispatchRoute(DocxParserProcessingContext docxParserContext, ActiveDispatchRoutesService activeDispatchRoutesService, TextBoxContentDispatchConfiguration textBoxContentDispatchConfiguration)
		{
			_docxParserContext = docxParserContext;
		    _activeDispatchRoutesService = activeDispatchRoutesService;
		    _textBoxContentDispatchConfiguration = textBoxContentDispatchConfiguration;
		}

        /// <summary>
        /// Handles textboxes content
        /// </summary>
        /// <param name="entity">Paser entity</param>
		public void Handle(Entity entity)
		{
			// The name comparison is exact and case-sensitive, unlike the w:tab check in TabRoute.
			if (entity.Name != "w:txbxContent")
			{
				return;
			}

			_docxParserContext.SetEntityHandled();
            // Only the entity type is passed, so the service tells the start and end of the block
            // apart by type alone.
            _activeDispatchRoutesService.Process(entity.EntityType, _textBoxContentDispatchConfiguration);
		}
	}
}
