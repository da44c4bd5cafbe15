using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings
{
    internal class StringItemRunDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public StringItemRunDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Built once on first call and then cached; later calls return the same list and the
            // same route instances.
            return _handlers ??
                   (_handlers = new List<IRoute<Entity>>
                       {
                           _container.Resolve<StringItemTextRoute>(),
                           //Resolve route that will mark entity as 
                           //start of new run in string item
                           _container.Resolve<StringItemRunStartRoute>(),
                           //Resolve route that take care of extraction run properties
                           _container.Resolve<StringItemRunPropertiesRoute>(),
                           //After extraction run properties, dispatch service is activated again to
                           //handle all entities in that run
                           _container.Resolve<StringItemRunDispatchRoute>(),  
                           _container.Resolve<MarkEntityHandledRoute, string[]>(new[] { "r", "rPr", "t" }) //Handled, but used by other dispatch process
                       });
        }
    }
}
