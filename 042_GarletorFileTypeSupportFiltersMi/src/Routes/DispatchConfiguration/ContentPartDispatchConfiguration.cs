/*
 * Resolves three routes on the first call and caches the list. SetEntityHandledRoute comes first,
 * then ContentPartRoute, then ContentPartDispatchRoute, and later calls return the same list
 * object.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    /// <summary>
    /// The 'Concrete Product' class
    /// </summary>
    internal class ContentPartDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Only read inside Routes, so the container needs every listed type registered before that
        /// first call.
        /// </summary>
        private readonly Container _container;
        public ContentPartDispatchConfiguration(Container container)
        {
            _container = container;
        }

        private List<IRoute<Core.Infrastructure.MarkupReader.Entity>> _routes;
        public List<IRoute<Core.Infrastructure.MarkupReader.Entity>> Routes()
        {
            // Once built, the list is never rebuilt, so changes a caller makes to it carry over to
            // later calls.
            if (_routes == null)
            {
                _routes = new List<IRoute<Core.Infrastructure.MarkupReader.Entity>>()
                {
                    _container.Resolve<SetEntityHandledRoute>(),
                    _container.Resolve<ContentPartRoute>(),
                    _container.Resolve<ContentPartDispatchRoute>()
                };
            }
            return _routes;
        }
    }
}
