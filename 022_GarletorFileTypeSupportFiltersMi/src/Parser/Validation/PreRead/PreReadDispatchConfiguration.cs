/*
 * Supplies the ordered routes that the pre-read dispatcher offers each entity found inside a
 * dataValidations block. The list is resolved from the container on the first call, and the same
 * instances are returned afterwards, so the routes keep their state for the whole pass.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using System.Collections.Generic;
using Entity = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Entity;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation.PreRead
{
	internal class PreReadDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public PreReadDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_handlers == null)
            {
                // Every route whose CanHandle accepts an entity runs, in this order, with the
                // formula1 flag route first.
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<DataValidationFormulaRoute>(),
                    _container.Resolve<PreReadFormulaContentRoute>(),
                    _container.Resolve<PreReadCellDataValidationRoute>(),
                    _container.Resolve<PreReadFormulaOneTextLengthContent>(),
                };
            }

            return _handlers;
        }
    }
}
