/*
 * Sets up a dispatcher for shared-strings entities by registering three entity routes, each
 * resolved from the container given to the constructor. The routes are registered in a fixed
 * order: scope context, general dispatch, then the shared-string-table route.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SharedStrings
{
    internal class OriginalSharedStringsDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public OriginalSharedStringsDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Each call registers the three routes again, so one dispatcher should be configured only
        /// once.
        /// </summary>
        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<SharedStringTableDispatchRoute>());
        }
    }
}
