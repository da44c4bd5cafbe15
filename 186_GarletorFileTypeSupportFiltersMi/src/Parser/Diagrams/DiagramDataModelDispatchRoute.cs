/*
 * Matches only elements whose full name is dgm:dataModel, prefix included. It hands the element's
 * type to the active dispatch service together with the data model configuration, so the element's
 * content is processed by the routes that configuration lists.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;
	using Core.Services;

	internal class DiagramDataModelDispatchRoute : IRoute<Entity>
	{
		private readonly ActiveDispatchRoutesService _dispatch;
		private readonly DiagramDataModelDispatchConfiguration _configuration;

		public DiagramDataModelDispatchRoute(ActiveDispatchRoutesService dispatch, DiagramDataModelDispatchConfiguration configuration)
		{
			_dispatch = dispatch;
			_configuration = configuration;
		}

		public bool CanHandle(Entity entity)
		{
			if (entity.Name != "dgm:dataModel")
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
