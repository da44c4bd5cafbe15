/*
 * Supplies the ordered list of routes used while an inline string is dispatched. Each route is
 * resolved from the container on the first request, and the same cached list is handed back
 * afterwards. InlineStringDispatchRoute passes this configuration to ActiveDispatchRoutesService.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.InlineStrings
{
    internal class InlineStringDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Null until Routes is first called. After that the same list instance is returned each
        /// time, so any change a caller makes to it persists.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public InlineStringDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<InlineStringParagraphUnitOutputRoute>(),
                    _container.Resolve<StringItemTextRoute>(),
                    _container.Resolve<StringItemRunDispatchRoute>(),
                    _container.Resolve<InlineStringDispatchRoute>(),
                    _container.Resolve<StringItemRunStartRoute>()
                };
            }

            return _handlers;
        }
    }
}
