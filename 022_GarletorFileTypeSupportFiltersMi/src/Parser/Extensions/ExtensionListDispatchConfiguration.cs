/*
 * Lists the routes used while an extLst element is processed. ExtensionDispatchRoute takes each
 * ext and switches to ExtensionDispatchConfiguration. ExtensionListDispatchRoute dispatches a
 * nested extLst with this same list again.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Extensions
{
    internal class ExtensionListDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Filled on the first Routes call and returned unchanged on every later call.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public ExtensionListDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Deferred because ExtensionListDispatchRoute takes this configuration in its
            // constructor, so resolving that route earlier would need this object while it is
            // still being built.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<ExtensionDispatchRoute>(),
                    _container.Resolve<ExtensionListDispatchRoute>()
                };
            }

            return _handlers;
        }
    }
}
