/*
 * Reads the offset of the current diagram shape from each opening element whose local name is off.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	using Core.Infrastructure.Extensions;
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;

	internal class DiagramOffsetRoute : IRoute<Entity>
	{
		private readonly DiagramParserContext _diagramParserContext;

		public DiagramOffsetRoute(DiagramParserContext diagramParserContext)
		{
			_diagramParserContext = diagramParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("off") || entity.IsEndTag())
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			long x;
			// Each coordinate is written only when it parses. An absent or unparsable x therefore
			// keeps the earlier OffsetX, while y can still update OffsetY. The shape must exist
			// before this runs.
			if (entity.TryParseCoordinate("x", out x))
			{
				_diagramParserContext.DiagramShape.OffsetX = x;
			}

			long y;
			if (entity.TryParseCoordinate("y", out y))
			{
				_diagramParserContext.DiagramShape.OffsetY = y;
			}
		}
	}
}
