/*
 * Holds the two route sets used while replaying a stored table. TableDispatcherConfiguration
 * populates the dispatcher that TableContentProcessor creates for each table: the scope context
 * route, then TableDispatchRoute, then the general DispatchRoute. TableDispatchConfiguration is a
 * cached route list covering table text bodies, rows, cells, table dispatch and drawing
 * paragraphs.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Tables
{
    internal class TableDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public TableDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            // Routes are added in this order on every Configure call, and each call resolves them
            // from the container again.
            dispatcher.RegisterRoute(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute(_container.Resolve<TableDispatchRoute>());
            dispatcher.RegisterRoute(_container.Resolve<DispatchRoute>());
        }
    }

    internal class TableDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        /// <summary>
        /// Filled on the first Routes call and reused after that, so the routes are resolved only
        /// once per configuration instance.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public TableDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<TableTextBodyRoute>(),
                _container.Resolve<TableRowRoute>(),
                _container.Resolve<TableCellRoute>(),
                _container.Resolve<TableDispatchRoute>(),
                _container.Resolve<DrawingParagraphRoute>(),
                _container.Resolve<DrawingParagraphDispatchRoute>(),
            });
        }
    }
}
