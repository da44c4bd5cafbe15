/*
 * Provides the route list for embedded objects, resolving eleven routes from the container on the
 * first call to Routes and returning the cached list after that. No element-name array is passed
 * to any of these routes; each is resolved without arguments.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class EmbeddedObjectDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Stored by the constructor without a null check, so a missing container only surfaces as
        /// an exception on the first Routes call.
        /// </summary>
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;

        public EmbeddedObjectDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The legacy shape, shape-representation and group routes each come as a pair, the
            // plain route followed by its dispatch route. SaveEmbeddedObjectInnerXmlRoute is the
            // last entry.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<SetEntityHandledRoute>(),
                _container.Resolve<EmbeddedObjectDispatchRoute>(),
                _container.Resolve<EmbeddedObjectRoute>(),
                _container.Resolve<OleObjectRoute>(),
                _container.Resolve<OldShapeRoute>(),
                _container.Resolve<OldShapeDispatchRoute>(),
                _container.Resolve<OldShapeRepresentationsRoute>(),
                _container.Resolve<OldShapeRepresentationsDispatchRoute>(),
                _container.Resolve<OldGroupRoute>(),
                _container.Resolve<OldGroupDispatchRoute>(),
                _container.Resolve<SaveEmbeddedObjectInnerXmlRoute>()
            });
        }
    }
}
