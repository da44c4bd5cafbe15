/*
 * Registers three entity routes on a dispatcher for text box content: ScopeContextRoute,
 * TextBodyDispatchRoute, then DispatchRoute, each resolved from the Container.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class TextBoxDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public TextBoxDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Nothing is cached here. Every Configure call resolves the three routes from the
        /// container again.
        /// </summary>
        public void Configure(IDispatcher dispatcher)
        {
            // The routes are registered in the order written, with TextBodyDispatchRoute placed
            // between ScopeContextRoute and DispatchRoute.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<TextBodyDispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
        }
    }
}
