/*
 * Supplies the route list that StoreTextBodyDispatchRoute passes to ActiveDispatchRoutesService
 * for txBody elements. The list is resolved from the Container on the first Routes call and reused
 * afterwards.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
	internal class StoreTextBodyDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// This is null until Routes first runs. Later calls return the same list instance.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public StoreTextBodyDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_handlers == null)
            {
                // StoreTextBodyRoute stores only txBody start tags. StoreTextBodyEntityRoute
                // accepts every entity while no equation is open, txBody included.
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<StoreTextBodyRoute>(),
                    _container.Resolve<StoreTextBodyEntityRoute>(),
                    _container.Resolve<StoreTextBodyDispatchRoute>(),
                };
            }

            return _handlers;
        }
	}
}
