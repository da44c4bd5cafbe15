/*
 * Matches diagram-namespace t elements, start and end tags alike, and stores each one in
 * DiagramContext as a diagram point text body entity.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
	internal class StoreTextBodyRoute : IRoute<Entity>
	{
		private readonly DiagramContext _diagramContext;

		public StoreTextBodyRoute(DiagramContext diagramContext)
		{
			_diagramContext = diagramContext;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("t"))
			{
				return false;
			}

			if (!_diagramContext.XmlNamespaceMap.IsPrefixForAnyOfNamespaces(entity.NamespacePrefix,
				DiagramConstants.DiagramXmlNamespaces))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Unlike StoreTextBodyDispatchRoute, this route neither marks the entity handled nor
		/// activates further routes.
		/// </summary>
		public void Handle(Entity entity)
		{
			_diagramContext.StoreDiagramPointTextBodyEntity(entity);
		}
	}
}
