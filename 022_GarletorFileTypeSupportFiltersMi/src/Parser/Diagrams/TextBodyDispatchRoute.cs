/*
 * Matches t elements in a diagram namespace and switches dispatch to the
 * TextBodyDispatchConfiguration route set, which includes TextBodyRoute and the drawing paragraph
 * routes. It is the entry route registered by TextBodyDispatcherConfiguration, and it also appears
 * inside its own route set.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
	internal class TextBodyDispatchRoute : IRoute<Entity>
	{
		private readonly DiagramContext _diagramContext;
		private readonly DispatchContext _dispatchContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly TextBodyDispatchConfiguration _dispatchConfiguration;

		public TextBodyDispatchRoute(DiagramContext diagramContext,
			DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService,
			TextBodyDispatchConfiguration dispatchConfiguration)
		{
			_diagramContext = diagramContext;
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_dispatchConfiguration = dispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("t"))
			{
				return false;
			}

			// The prefix is resolved through DiagramContext.XmlNamespaceMap, so any prefix bound
			// to a diagram namespace passes, whatever its spelling.
			if (!_diagramContext.XmlNamespaceMap.IsPrefixForAnyOfNamespaces(entity.NamespacePrefix,
				DiagramConstants.DiagramXmlNamespaces))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// The entity is marked handled in the shared DispatchContext before the route set is
			// handed over.
			_dispatchContext.SetEntityHandled();

			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}
	}
}
