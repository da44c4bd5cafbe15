/*
 * Stores every entity it receives in DiagramContext as part of the current diagram point text
 * body.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
	internal class StoreTextBodyEntitiesRoute : IRoute<Entity>
	{
		private readonly DiagramContext _diagramContext;

		public StoreTextBodyEntitiesRoute(DiagramContext diagramContext)
		{
			_diagramContext = diagramContext;
		}

		/// <summary>
		/// Accepting all entities makes this the catch-all of StoreTextBodyDispatchConfiguration.
		/// </summary>
		public bool CanHandle(Entity entity)
		{
			return true;
		}

		public void Handle(Entity entity)
		{
			_diagramContext.StoreDiagramPointTextBodyEntity(entity);
		}
	}
}
