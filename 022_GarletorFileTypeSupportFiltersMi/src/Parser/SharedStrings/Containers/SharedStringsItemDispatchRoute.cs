/*
 * Switches the dispatcher to string item routes whenever an si element is met. The dispatch route
 * marks the entity handled and passes its entity type and SharedStringsItemDispatchConfiguration
 * to ActiveDispatchRoutesService. That configuration's lazily built list holds the text and run
 * routes from Strings, plus this route itself.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings.Containers
{
    internal class SharedStringsItemDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Core.Infrastructure.Container _container;
        private List<IRoute<Entity>> _handlers;

        public SharedStringsItemDispatchConfiguration(Core.Infrastructure.Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Built once on the first call and then reused. The dispatch route comes last, after
            // the three item routes, so an si tag met inside the nested set is still recognised.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<Strings.StringItemTextRoute>(),
                _container.Resolve<Strings.StringItemRunDispatchRoute>(),
                _container.Resolve<Strings.StringItemRunStartRoute>(),
                _container.Resolve<SharedStringsItemDispatchRoute>()
            });
        }
    }

    internal class SharedStringsItemDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly SharedStringsItemDispatchConfiguration _dispatchConfiguration;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

        public SharedStringsItemDispatchRoute(DispatchContext dispatchContext,
                                             SharedStringsItemDispatchConfiguration dispatchConfiguration,
                                             ActiveDispatchRoutesService activeDispatchRoutesService)
        {
            _dispatchContext = dispatchContext;
            _dispatchConfiguration = dispatchConfiguration;
            _activeDispatchRoutesService = activeDispatchRoutesService;
        }


        public bool CanHandle(Entity entity)
        {
            // This is an ordinal, case-sensitive comparison of the local name. Both the start and
            // end tags of si pass, because end tags are not excluded.
            if (!string.Equals(entity.LocalName, "si", StringComparison.Ordinal))
                return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            // The entity is marked handled before the route set changes, and this happens for both
            // the opening and closing si tag.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
