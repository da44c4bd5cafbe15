/*
 * Supplies the four routes for smart tag entities: text run, ruby and smart tag dispatch routes,
 * followed by a route that marks smart tag children as handled. The list is resolved once and then
 * cached.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class SmartTagDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private List<IRoute<Entity>> _routes;

        private readonly Container _container;

        public SmartTagDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The ?? form does the same lazy caching as the other configurations in one
            // expression. When _routes is null, the new list is assigned and the assignment's
            // value is returned. Otherwise the stored list comes back and the container is not
            // called. The handled-marking route stays last.
            return _routes ?? (_routes = new List<IRoute<Entity>>
                                             {
                                                 _container.Resolve<TextRunDispatchRoute>(),
                                                 _container.Resolve<RubyTagDispatchRoute>(),
                                                 _container.Resolve<SmartTagDispatchRoute>(),
                                                 _container.Resolve<MarkSmartTagChildrenAsHandledRoute>()
                                             });
        }
    }
}
