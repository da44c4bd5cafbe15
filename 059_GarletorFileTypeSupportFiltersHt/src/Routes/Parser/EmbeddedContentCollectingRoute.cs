/*
 * Appends each entity reaching Handle to the shared context's collected list while that context
 * reports being inside embedded content; any other entity is ignored.
 */
using Garletor.FileTypeSupport.Filters.Html.Infrastructure.Attributes;
using Garletor.FileTypeSupport.Filters.Html.Infrastructure.Context;
using Garletor.FileTypeSupport.Filters.Html.HtmlParserImpl;

namespace Garletor.FileTypeSupport.Filters.Html.Routes.Parser
{
	internal class EmbeddedContentCollectingRoute
	{
		private readonly EmbeddedContentProcessingContext _context;

		public EmbeddedContentCollectingRoute(EmbeddedContentProcessingContext context)
		{
			_context = context;
		}

		[EmbeddedContentRoute]
		[NonHtmlContentParserRoute]
		[NonHtmlContentWriterRoute]
		public void Handle(Entity entity)
		{
			// The flag is not set here, so collection simply follows the shared context's current
			// state.
			if (_context.IsInsideEmbeddedContent)
			{
				_context.CollectedEntities.Add(entity);
			}
		}
	}
}
