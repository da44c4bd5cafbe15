using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML
{
    /// <summary>
    /// Routes inside default or list level paragraph properties: the properties themselves and their default run properties.
    /// </summary>
    internal class ListLevelParagraphPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public ListLevelParagraphPropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Built on the first call and reused; the route that switches to this configuration
            // is listed too, so that it switches back at the element's end tag.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<ListLevelParagraphPropertiesRoute>(),
                    _container.Resolve<DefaultParagraphPropertiesDispatchRoute>(),
                    _container.Resolve<ListLevelParagraphPropertiesDispatchRoute>(),
                    _container.Resolve<DefaultRunPropertiesRoute>()
                });
        }
    }
}
