/*
 * Supplies the routes used while dispatching alternate-content markup: ChoiceTagDispatchRoute,
 * then AlternateContentDispatchRoute, both resolved from the container.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class AlternateContentDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Built on the first Routes call and reused afterwards, so every later call returns the
        /// same list instance.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public AlternateContentDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Routes are resolved here rather than in the constructor, so creating this
            // configuration resolves nothing from the container.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<ChoiceTagDispatchRoute>(),
                    _container.Resolve<AlternateContentDispatchRoute>()
                };
            }

            return _handlers;
        }
    }
}
