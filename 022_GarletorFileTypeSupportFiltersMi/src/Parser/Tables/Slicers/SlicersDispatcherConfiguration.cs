/*
 * Configures the top-level dispatcher used when a slicer file is parsed, registering the slicers
 * dispatch route and then the generic DispatchRoute.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables.Slicers
{
    internal class SlicersDispatcherConfiguration: IDispatcherConfiguration
    {
        private readonly Container _container;

        public SlicersDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            // The slicers route is registered ahead of the generic route.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<SlicersDispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
        }
    }
}
