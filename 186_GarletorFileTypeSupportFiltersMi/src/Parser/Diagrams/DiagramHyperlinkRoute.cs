/*
 * Passes each opening hlinkClick element to the hyperlink extractor, with false as the second
 * argument. The element is matched by local name, so any prefix applies.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;
	using Hyperlinks;

	internal class DiagramHyperlinkRoute : IRoute<Entity>
	{
		private readonly HyperlinkExtractor _hyperlinkExtractor;

		public DiagramHyperlinkRoute(HyperlinkExtractor hyperlinkExtractor)
		{
			_hyperlinkExtractor = hyperlinkExtractor;
		}

		public bool CanHandle(Entity entity)
		{
			// End tags are rejected so that a closing hlinkClick is not extracted a second time.
			if (!entity.LocalNameIs("hlinkClick") || entity.IsEndTag())
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			_hyperlinkExtractor.ExtractAndProcessHyperlinkFromEntity(entity, false);
		}
	}
}
