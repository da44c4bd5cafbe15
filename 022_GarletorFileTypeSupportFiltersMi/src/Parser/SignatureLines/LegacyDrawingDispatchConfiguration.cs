/*
 * Supplies the routes used for entities inside a legacy drawing: a shape route, a signature-line
 * route and the anchor route, resolved from the container in that order.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SignatureLines
{
    internal class LegacyDrawingDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        /// <summary>
        /// Built on the first call to Routes and reused afterwards, so every caller receives the
        /// same list instance and the same route objects.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public LegacyDrawingDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<OldShapeRoute>(),
                    _container.Resolve<SignatureLineRoute>(),
                    _container.Resolve<AnchorValueRoute>()
                };
            }

            return _handlers;
        }
    }
}
