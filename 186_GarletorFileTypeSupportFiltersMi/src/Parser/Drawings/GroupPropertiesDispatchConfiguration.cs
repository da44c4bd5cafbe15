/*
 * Supplies the routes that are active inside a grpSpPr element: its own dispatch route plus the
 * offset and extent routes. ExtentRoute reads cy and cx and sets the drawing's height and width on
 * DrawingContext.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class GroupPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public GroupPropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_handlers == null)
            {
                // Built on the first Routes() call and reused after that.
                // GroupPropertiesDispatchRoute takes this configuration in its constructor, so
                // resolving it here and not in the constructor avoids a cycle.
                _handlers = new List<IRoute<Entity>>
                {
                    // Inner nicht translatables
                    _container.Resolve<GroupPropertiesDispatchRoute>(),
                    _container.Resolve<OffsetRoute>(),
                    _container.Resolve<ExtentRoute>()
                };
            }

            return _handlers;
        }
    }
}
