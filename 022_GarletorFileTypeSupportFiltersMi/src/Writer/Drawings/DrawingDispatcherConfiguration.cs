using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings
{
    internal class DrawingDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public DrawingDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Routes are registered in this order, and the fallback route comes after the routes that
        /// can mark an entity handled. Moving a route after the fallback would let the fallback see
        /// that entity before it had been handled.
        /// </summary>
        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<NonVisualDrawingPropertiesRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<IllustrationHyperlinkRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DrawingTextWriterRoute>());
            // A group transform route is in no part, and nothing in the code shows what it would change in a
            // group's transform; group transforms are written as they are by the fallback route.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DrawingNamespacesRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<UserShapesRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<CameraToolCellRangeUpdateRoute>());
            // The fallback takes every entity, so it must stay after the specific routes. The
            // compat extension route is registered after it.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DrawingFallbackWriterRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<CompatExtensionWriterRoute>());
        }
    }
}
