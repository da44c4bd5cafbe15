/*
 * Supplies the four routes used while dispatching a drop-down form field, resolving them from the
 * Container on the first Routes() call and caching the list for reuse.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Field
{
    internal class DropDownFormFieldDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        public DropDownFormFieldDispatchConfiguration(Container container)
        {
            _container = container;
        }

        private List<IRoute<Entity>> _routes;
        public List<IRoute<Entity>> Routes()
        {
            // Only the two drop-down routes are unique to this set; SetEntityHandledRoute leads
            // this list as it leads both complex field lists, and ComplexFieldBatchRoute is shared
            // with them as well.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<SetEntityHandledRoute>(),
                _container.Resolve<DropDownFormFieldListEntryRoute>(),
                _container.Resolve<DropDownListFormFieldDispatchRoute>(),
                _container.Resolve<ComplexFieldBatchRoute>(),
            });
        }
    }
}
