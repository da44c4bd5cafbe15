/*
 * Records a link between two diagram points. Each opening cxn element produces one call to the
 * diagram context, carrying its type, srcId and destId attribute values as they stand.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
	internal class DiagramPointConnectionRoute : IRoute<Entity>
	{
		private readonly DiagramContext _diagramContext;

		public DiagramPointConnectionRoute(DiagramContext diagramContext)
		{
			_diagramContext = diagramContext;
		}

		public bool CanHandle(Entity entity)
		{
			// End tags are refused, so a paired cxn element is recorded once, at its opening tag,
			// rather than twice.
			if (!entity.LocalNameIs("cxn") || entity.IsEndTag())
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			string type = entity.GetAttributeValue("type");

			string sourceId = entity.GetAttributeValue("srcId");

			string targetId = entity.GetAttributeValue("destId");

			_diagramContext.AddDiagramPointConnection(type, sourceId, targetId);
		}
	}
}
