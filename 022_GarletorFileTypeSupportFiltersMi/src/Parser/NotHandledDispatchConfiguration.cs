using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser
{
    /// <summary>
    /// The configuration inside an element no route handled: nothing is read there but the
    /// nesting of the elements.
    /// </summary>
    internal class NotHandledDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;

        public NotHandledDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            return _routes ?? (_routes = new List<IRoute<Entity>> { _container.Resolve<NotHandledElementRoute>() });
        }
    }
}
