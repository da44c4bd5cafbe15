/*
 * Supplies the ordered handler list used when dispatching Office Math entities:
 * SetEntityHandledRoute first, then the math-run dispatch, Office Math dispatch and Office Math
 * routes. Each route is resolved from the container and its Handle method is stored as an
 * Action<Entity>. The list is built on the first Routes() call and cached, so later calls return
 * the same list and the same resolved route objects.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Equation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.Equation
{
    class OfficeMathDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Null until the first Routes() call; because the same instance is returned every time, a
        /// caller that changes the returned list changes it for every later caller.
        /// </summary>
        private List<Action<Entity>> _routes;

        public OfficeMathDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                // The order of entries here is the order of the returned list, with the
                // handled-marking route first.
                _routes = new List<Action<Entity>>()
                {
                    _container.Resolve<SetEntityHandledRoute>().Handle,
                    _container.Resolve<MathRunDispatchRoute>().Handle,
                    _container.Resolve<OfficeMathDispatchRoute>().Handle,
                    _container.Resolve<OfficeMathRoute>().Handle
                };
            }

            return _routes;
        }

    }
}
