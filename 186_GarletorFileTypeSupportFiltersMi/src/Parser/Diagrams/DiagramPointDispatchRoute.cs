/*
 * Matches only elements whose full name is dgm:pt. It dispatches the element's type with the point
 * configuration, so the point's children, including nested points, are handled by the routes that
 * configuration lists.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;
	using Core.Services;

	internal class DiagramPointDispatchRoute : IRoute<Entity>
	{
		private readonly ActiveDispatchRoutesService _dispatch;
		private readonly DiagramPointDispatchConfiguration _configuration;

		public DiagramPointDispatchRoute(DiagramPointDispatchConfiguration configuration, ActiveDispatchRoutesService dispatch)
		{
			_configuration = configuration;
			_dispatch = dispatch;
		}

		public bool CanHandle(Entity entity)
		{
			if (entity.Name != "dgm:pt")
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			_dispatch.Process(entity.EntityType, _configuration);
		}
	}
}
