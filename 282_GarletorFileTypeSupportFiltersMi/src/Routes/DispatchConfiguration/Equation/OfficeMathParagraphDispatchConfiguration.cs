/*
 * Supplies the ordered handler list for Office Math paragraph entities: SetEntityHandledRoute,
 * then the paragraph dispatch route, then the paragraph route. Routes are resolved from the
 * container on the first call to Routes() and cached. Later calls return that same list, so the
 * resolved route objects are reused for every entity dispatched through this configuration.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Equation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.Equation
{
    class OfficeMathParagraphDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Null until the first Routes() call, then shared; changes made to the returned list
        /// persist for every later caller.
        /// </summary>
        private List<Action<Entity>> _routes;

        public OfficeMathParagraphDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                _routes = new List<Action<Entity>>()
                {
                     _container.Resolve<SetEntityHandledRoute>().Handle,
                    _container.Resolve<OfficeMathParagraphDispatchRoute>().Handle,
                    _container.Resolve<OfficeMathParagraphRoute>().Handle
                };
            }

            return _routes;
        }

    }
}
