/*
 * Lists the routes active inside grpSpPr: its own dispatch route, OffsetRoute and ExtentRoute.
 * Through ExtentRoute, an ext element met here sets height from cy and width from cx on
 * DrawingContext. For example, cx="9525" with cy missing sets only the width, because an attribute
 * that does not parse as a long is skipped.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class GroupPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Built on the first Routes call and returned unchanged after that.
        /// </summary>
        private List<IRoute<Entity>> _handlers;
        private readonly Container _container;

        public GroupPropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<GroupPropertiesDispatchRoute>(),
                    _container.Resolve<OffsetRoute>(),
                    _container.Resolve<ExtentRoute>()
                };
            }

            return _handlers;
        }
    }
}
