/*
 * Supplies the dispatch routes for math runs as Handle methods of SetEntityHandledRoute,
 * ComplexFieldDispatchRoute, ComplexFieldRoute and MathRunDispatchRoute, resolved from the
 * container.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Equation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.Equation
{
    internal class MathRunDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<Action<Entity>> _routes;

        public MathRunDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                // The list is created lazily on the first call and reused afterwards, so the four
                // routes are resolved only once. Entries keep the order written here, and every
                // caller shares the same list instance.
                _routes = new List<Action<Entity>>
                {
                    _container.Resolve<SetEntityHandledRoute>().Handle,
                    _container.Resolve<ComplexFieldDispatchRoute>().Handle,
                    _container.Resolve<ComplexFieldRoute>().Handle,
                    _container.Resolve<MathRunDispatchRoute>().Handle
                };
            }

            return _routes;
        }
    }
}
