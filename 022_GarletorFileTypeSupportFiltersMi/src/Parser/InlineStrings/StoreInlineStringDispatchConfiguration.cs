/*
 * Supplies the routes used while an inline string is being stored: StoreInlineStringEntityRoute,
 * StoreInlineStringRoute and StoreInlineStringDispatchRoute, in that order. The list is built on
 * the first call to Routes and reused afterwards.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.InlineStrings
{
    internal class StoreInlineStringDispatchConfiguration: IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public StoreInlineStringDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
		{
			if (_handlers == null)
			{
				// The first route accepts every entity, while the other two accept only "is"
				// elements belonging to a cell that is extracted for translation.
				_handlers = new List<IRoute<Entity>>
				{
                    _container.Resolve<StoreInlineStringEntityRoute>(),
					 _container.Resolve<StoreInlineStringRoute>(),
					_container.Resolve<StoreInlineStringDispatchRoute>()
				};
			}

			return _handlers;
		}
    }
}
