/*
 * Returns a single-route list holding BodyDispatchRoute, built on the first call and cached
 * afterwards. Routes is virtual, so a subclass can replace the list entirely.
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
    internal class DocumentDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        public DocumentDispatchConfiguration(Container container)
        {
            _container = container;
        }
        /// <summary>
        /// Plays the same cache role as _routes in the sibling configurations.
        /// </summary>
        private List<IRoute<Core.Infrastructure.MarkupReader.Entity>> _handlers;

        /// <summary>
        /// An override that does not call this base method bypasses the cached _handlers list.
        /// </summary>
        public virtual List<IRoute<Core.Infrastructure.MarkupReader.Entity>> Routes()
        {
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Core.Infrastructure.MarkupReader.Entity>>()
                {
                    _container.Resolve<BodyDispatchRoute>()
                };
            }
            // Later calls return this same instance.
            return _handlers;
        }
    }
}
