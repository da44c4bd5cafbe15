/*
 * Matches a personList entity and marks it handled in the shared DispatchContext. It then
 * processes the entity's type with PersonsDispatchConfiguration, whose only route is PersonRoute.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Persons
{
	internal class PersonsDispatchRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly PersonsDispatchConfiguration _personsDispatchConfiguration;

		public PersonsDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, PersonsDispatchConfiguration personsDispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_personsDispatchConfiguration = personsDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("personList"))
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			// SetEntityHandled is called before Process, the same order MergeCellsDispatchRoute
			// uses, so the flag is already set when the person routes run.
			_dispatchContext.SetEntityHandled();
			_activeDispatchRoutesService.Process(entity.EntityType, _personsDispatchConfiguration);
		}
	}
}
