/*
 * Builds, once per instance, the nine-entry handler list for a drawing paragraph. After a leading
 * SetEntityHandledRoute, it pairs a route with a dispatch route for paragraph properties, runs,
 * breaks and the paragraph itself.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Logic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML
{
    /// <summary>
    /// It passes no element names. Its first entry is SetEntityHandledRoute, resolved without
    /// arguments, instead of MarkEntityAsHandledRoute with a name list.
    /// </summary>
    internal class DrawingParagraphDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<Action<Entity>> _routes;

        public DrawingParagraphDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // Each pair is listed route first and dispatch route second, with the paragraph's own
            // pair last. The list is cached after the first call.
            return _routes ?? (_routes = new List<Action<Entity>>
            {
                _container.Resolve<SetEntityHandledRoute>().Handle,
                _container.Resolve<DrawingParagraphPropertiesRoute>().Handle,
                _container.Resolve<DrawingParagraphPropertiesDispatchRoute>().Handle,
                _container.Resolve<DrawingRunRoute>().Handle,
                _container.Resolve<DrawingRunDispatchRoute>().Handle,
                _container.Resolve<DrawingBreakRoute>().Handle,
                _container.Resolve<DrawingBreakDispatchRoute>().Handle,
                _container.Resolve<DrawingParagraphRoute>().Handle,
                _container.Resolve<DrawingParagraphDispatchRoute>().Handle
            });
        }
    }
}
