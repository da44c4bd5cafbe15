/*
 * Lists the routes active inside nvGrpSpPr: its own dispatch route, the cNvPr route and the
 * hyperlink route. The list is resolved once, on the first Routes call, and the same instance is
 * returned after that.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class GroupNonVisualPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Null until Routes first runs, then reused for the lifetime of this configuration.
        /// </summary>
        private List<IRoute<Entity>> _handlers;
        private readonly Container _container;

        public GroupNonVisualPropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_handlers == null)
            {
                // Apart from the dispatch route at its head, this list matches the graphic frame
                // non-visual properties list.
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<GroupNonVisualPropertiesDispatchRoute>(),
                    _container.Resolve<DrawingNonVisualPropertiesRoute>(),
                    _container.Resolve<DrawingHyperlinkRoute>()
                };
            }

            return _handlers;
        }
    }
}
