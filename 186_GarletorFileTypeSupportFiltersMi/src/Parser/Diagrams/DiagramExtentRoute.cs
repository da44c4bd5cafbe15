/*
 * Reads the size of the current diagram shape from each opening element whose local name is ext,
 * with any prefix.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	using Core.Infrastructure.Extensions;
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;

	internal class DiagramExtentRoute : IRoute<Entity>
	{
		private readonly DiagramParserContext _diagramParserContext;

		public DiagramExtentRoute(DiagramParserContext diagramParserContext)
		{
			_diagramParserContext = diagramParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("ext") || entity.IsEndTag())
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			long height;
			// Each value is set only when its attribute parses, so a missing cy keeps the earlier
			// Height while cx may still update Width. The shape must already have been created
			// through CreateShape.
			if (entity.TryParseExtentValue("cy", out height))
			{
				_diagramParserContext.DiagramShape.Height = height;
			}

			long width;
			if (entity.TryParseExtentValue("cx", out width))
			{
				_diagramParserContext.DiagramShape.Width = width;
			}
		}
	}
}
