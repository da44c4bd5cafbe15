/*
 * Supplies the routes used inside an alternate-content choice: older picture, drawing and nested
 * choice routes. They are resolved from the container on the first call to Routes and cached in
 * _routes, so later calls return the same list and the same route objects.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class AlternateContentChoiceDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;

        public AlternateContentChoiceDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The ?? assignment builds the list only while _routes is null. If a Resolve call
            // throws, _routes stays null and the next call tries again.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<OldPictureRoute>(),
                _container.Resolve<OldPictureDispatchRoute>(),
                _container.Resolve<DrawingRoute>(),
                _container.Resolve<DrawingDispatchRoute>(),
                _container.Resolve<AlternateContentChoiceDispatchRoute>()
            });
        }
    }
}
