/*
 * Gives the route list for extension lists. Three routes are resolved from the container the first
 * time Routes is called, then returned from the cached field on every later call.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class ExtensionListDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;

        public ExtensionListDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // SetEntityHandledRoute comes first and ComplexFieldBatchRoute last, the same route
            // type that ends the drawing configuration. The trailing comma after the last entry is
            // allowed by C# collection initializers and adds no element.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<SetEntityHandledRoute>(),
                _container.Resolve<ExtensionListDispatchRoute>(),
                _container.Resolve<ComplexFieldBatchRoute>(),
            });
        }
    }
}
