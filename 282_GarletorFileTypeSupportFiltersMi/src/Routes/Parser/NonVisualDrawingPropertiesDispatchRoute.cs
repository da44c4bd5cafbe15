/*
 * Reacts to three non-visual drawing property tags: pic:cNvPr, wps:cNvPr and wpg:cNvPr. For those,
 * it marks the entity as handled and passes the entity's type and the matching dispatch
 * configuration to the active dispatch service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	internal class NonVisualDrawingPropertiesDispatchRoute
	{
		private readonly DocxParserProcessingContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly NonVisualDrawingPropertiesDispatchConfiguration _nonVisualDrawingPropertiesDispatchConfiguration;

		public NonVisualDrawingPropertiesDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch, NonVisualDrawingPropertiesDispatchConfiguration nonVisualDrawingPropertiesDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_nonVisualDrawingPropertiesDispatchConfiguration = nonVisualDrawingPropertiesDispatchConfiguration;
		}

		public void Handle(Entity entity)
		{
			var tagName = entity.Name;

			if (!IsNonVisualDrawingProperties(tagName))
			{
				return;
			}
			
			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _nonVisualDrawingPropertiesDispatchConfiguration);
		}

		/// <summary>
		/// The same three names appear in NonVisualDrawingPropertiesRoute, so a change to the set
		/// needs to be made in both. wp:docPr and dgm14:cNvPr are not in this list even though
		/// HyperlinkOnClickRoute treats them as valid scopes.
		/// </summary>
		private static bool IsNonVisualDrawingProperties(string tagName)
		{
			return tagName == "pic:cNvPr" || tagName == "wps:cNvPr" || tagName == "wpg:cNvPr";
		}
	}
}
