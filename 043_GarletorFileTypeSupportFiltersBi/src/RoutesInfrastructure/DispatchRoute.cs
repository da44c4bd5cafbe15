/*
 * Base for route sets that also act as routes providers. The first InitializeRoutes call builds
 * the type-to-routes dictionary and fills it by wrapping the subclass's RegisterRoutes between an
 * enter-scope route and an exit-scope route resolved from the container. Later calls keep the
 * existing dictionary.
 */
using System;
using System.Collections.Generic;
using Autofac;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure
{
    internal abstract class DispatchRoute<TMessage> : FilterRoute<TMessage>, IRoutesProvider
        where TMessage : IMessage
    {
        private readonly IComponentContext _diContainer;

        public Dictionary<Type, List<IFilterRoute>> Routes { get; private set; }

        protected DispatchRoute(IComponentContext diContainer)
        {
            _diContainer = diContainer;
        }

        public void InitializeRoutes()
        {
            if (Routes == null)
            {
                Routes = new Dictionary<Type, List<IFilterRoute>>();
                RegisterRoutesWithScoping();
            }
        }

        private void RegisterRoutesWithScoping()
        {
            // Lists keep insertion order, so for any message type the subclass routes also use,
            // the enter route is tried first and the exit route last.
            this.AddRoute(_diContainer.Resolve<Parser.Parsing.EntityScope.EnterEntityScopeRoute>());
            RegisterRoutes();
            this.AddRoute(_diContainer.Resolve<Parser.Parsing.EntityScope.ExitEntityScopeRoute>());
        }

        protected abstract void RegisterRoutes();

        protected void AddRoute<T>(FilterRoute<T> route) where T : IMessage
        {
            RoutesProviderExtensions.AddRoute(this, route);
        }
    }
}
