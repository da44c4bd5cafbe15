/*
 * Supplies the route list for abstract numbering markup: three routes resolved from the injected
 * container, built on the first Routes call and cached in a field so that later calls return that
 * same list.
 */
using System.Collections.Generic;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering;

using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Numbering
{
    internal class AbstractNumberingDispatchCongifuration:IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Stays null until the first Routes call fills it; from then on it is the shared result.
        /// </summary>
        private List<IRoute<MarkupReader.Entity>> _routes;

        /// <summary>
        /// Only stores the container; nothing is resolved until Routes runs.
        /// </summary>
        public AbstractNumberingDispatchCongifuration(Container container)
        {
            _container = container;
        }

        public List<IRoute<MarkupReader.Entity>> Routes()
        {
            return _routes ?? (_routes=new List<IRoute<MarkupReader.Entity>>()
            {
                _container.Resolve<LevelRoute>(), _container.Resolve<LevelDispatchRoute>(), _container.Resolve<AbstractNumberingDispatchRoute>()
            });
        }
    }
}
