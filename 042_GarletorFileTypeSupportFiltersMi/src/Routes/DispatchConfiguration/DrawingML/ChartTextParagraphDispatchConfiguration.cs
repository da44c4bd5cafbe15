/*
 * Builds and caches the route list for a paragraph of chart text. The routes come in pairs of a
 * route and a dispatch route for paragraph properties, runs, breaks and the chart text paragraph
 * itself, followed by a route that sets the entity handled. The list is resolved from the
 * container on the first call to Routes, and that same instance is returned afterwards.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML;
using System.Collections.Generic;
using Entity = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Entity;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML
{
    internal class ChartTextParagraphDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// This stays null until Routes first runs. After that it holds the one list handed to
        /// every caller, so a caller that edits the list changes what later calls see.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        public ChartTextParagraphDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<DrawingParagraphPropertiesRoute>(),
                    _container.Resolve<DrawingParagraphPropertiesDispatchRoute>(),
                    _container.Resolve<DrawingRunRoute>(),
                    _container.Resolve<DrawingRunDispatchRoute>(),
                    _container.Resolve<DrawingBreakRoute>(),
                    _container.Resolve<DrawingBreakDispatchRoute>(),
                    _container.Resolve<ChartTextParagraphRoute>(),
                    _container.Resolve<ChartTextParagraphDispatchRoute>(),
                    _container.Resolve<SetEntityHandledRoute>(),
                };
            }

            return _routes;
        }
    }
}
