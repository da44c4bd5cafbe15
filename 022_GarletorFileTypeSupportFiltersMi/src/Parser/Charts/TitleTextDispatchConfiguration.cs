/*
 * Handles a chart title's "tx" element by switching the dispatcher to a dedicated set of routes.
 * TitleTextDispatcherConfiguration registers three handlers on a dispatcher: the scope context
 * route, TitleTextDispatchRoute and the general DispatchRoute. When TitleTextDispatchRoute meets a
 * "tx" entity, it marks the entity handled and passes the entity type and
 * TitleTextDispatchConfiguration to ActiveDispatchRoutesService.Process. That configuration lists
 * the title text handlers followed by the drawing paragraph handlers.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
    internal class TitleTextDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        /// <summary>
        /// Stays null until the first Routes call fills it.
        /// </summary>
        private List<Action<Entity>> _handlers;

        public TitleTextDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // The list is built on the first call and cached, so each route is resolved only once
            // per configuration instance; later calls return that same list object.
            return _handlers ?? (_handlers = new List<Action<Entity>>
            {
                _container.Resolve<TitleTextRoute>().Handle,
                _container.Resolve<TitleTextDispatchRoute>().Handle,
                _container.Resolve<DrawingParagraphRoute>().Handle,
                _container.Resolve<DrawingParagraphDispatchRoute>().Handle
            });
        }
    }

    internal class TitleTextDispatcherConfiguration : IDispatcherConfiguration
   {
       private readonly Container _container;

       public TitleTextDispatcherConfiguration(Container container)
       {
           _container = container;
       }

       public void Configure(IDispatcher dispatcher)
       {
           // Registration runs in this order: the scope context route, then the title text route,
           // then the general dispatch.
           dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>().Handle);
           dispatcher.RegisterRoute<Entity>(_container.Resolve<TitleTextDispatchRoute>().Handle);
           dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>().Dispatch);
       }
   }

    /// <summary>
    /// Named as TitleTextDispatchConfiguration's own handler as well as in the dispatcher
    /// configuration, so it sees "tx" entities through either path.
    /// </summary>
    internal class TitleTextDispatchRoute
    {
        private readonly Core.Context.DispatchContext _dispatchContext;
        private readonly Core.Services.ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly TitleTextDispatchConfiguration _dispatchConfiguration;

        public TitleTextDispatchRoute(Core.Context.DispatchContext dispatchContext,
                              Core.Services.ActiveDispatchRoutesService activeDispatchRoutesService,
                              TitleTextDispatchConfiguration dispatchConfiguration)
    	{
    	    _dispatchContext = dispatchContext;
    	    _activeDispatchRoutesService = activeDispatchRoutesService;
    	    _dispatchConfiguration = dispatchConfiguration;
    	}

    	public void Handle(Entity entity)
    	{
            // Any entity other than "tx" returns here, so the dispatch context is not marked and
            // other routes still get the entity.
            if(!entity.LocalNameIs("tx"))
            {
                return;
            }
            // The entity is marked handled before its type is passed on with this route's
            // configuration.
            _dispatchContext.SetEntityHandled();
    	    _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
    	}
   }
}
