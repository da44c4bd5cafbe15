/*
 * Supplies the handler list for a diagram point extension-list entity: the extension dispatch
 * route, a MarkEntityAsHandledRoute configured with KnownEntities, and the list's own dispatch
 * route. The list is resolved on the first Routes call and cached.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML
{
    internal class DiagramPointExtensionListDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<Action<Entity>> _routes;

        /// <summary>
        /// DrawingML element names handed to MarkEntityAsHandledRoute when it is resolved; being
        /// static, the array is shared by all instances.
        /// </summary>
        private static readonly string[] KnownEntities = { "a:ext" };

        public DiagramPointExtensionListDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            return _routes ?? (_routes = new List<Action<Entity>>
            {
                _container.Resolve<DiagramPointExtensionDispatchRoute>().Handle,
                _container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities).Handle,
                _container.Resolve<DiagramPointExtensionListDispatchRoute>().Handle,
            });
        }
    }
}
