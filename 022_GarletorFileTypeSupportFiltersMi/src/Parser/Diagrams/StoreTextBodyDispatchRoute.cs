/*
 * Matches t elements whose namespace prefix maps to one of the diagram namespaces, using the same
 * test as StoreTextBodyRoute, TextBodyRoute and TextBodyDispatchRoute. On a match it marks the
 * entity handled. It then hands the StoreTextBodyDispatchConfiguration routes, which store
 * entities in DiagramContext, to ActiveDispatchRoutesService for the entity's type.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
	internal class StoreTextBodyDispatchRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly DiagramContext _diagramContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly StoreTextBodyDispatchConfiguration _bodyDispatchConfiguration;

		public StoreTextBodyDispatchRoute(DispatchContext dispatchContext,
			DiagramContext diagramContext, ActiveDispatchRoutesService activeDispatchRoutesService,
			StoreTextBodyDispatchConfiguration bodyDispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_diagramContext = diagramContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_bodyDispatchConfiguration = bodyDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("t"))
			{
				return false;
			}

			// The prefix is resolved through DiagramContext.XmlNamespaceMap rather than compared
			// as text, so any prefix bound to a diagram namespace passes.
			if (!_diagramContext.XmlNamespaceMap.IsPrefixForAnyOfNamespaces(entity.NamespacePrefix,
				DiagramConstants.DiagramXmlNamespaces))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// The handled flag is set in the shared DispatchContext before the storing route set
			// is handed over.
			_dispatchContext.SetEntityHandled();

			_activeDispatchRoutesService.Process(entity.EntityType, _bodyDispatchConfiguration);
		}
	}
}
