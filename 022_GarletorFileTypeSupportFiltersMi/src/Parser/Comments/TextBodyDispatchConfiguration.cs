/*
 * Supplies the ordered route list applied inside a comment's text element: the text body, run, run
 * dispatch, text and nested text-body dispatch routes. Each route is resolved from the container.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
    internal class TextBodyDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public TextBodyDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The list is built on the first call and the same instances are returned afterwards,
            // so any state those routes hold persists across calls. TextBodyDispatchRoute, which
            // uses this configuration, is also part of it.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<TextBodyRoute>(),
                    _container.Resolve<RunRoute>(),
                    _container.Resolve<RunDispatchRoute>(),
                    _container.Resolve<TextRoute>(),
                    _container.Resolve<TextBodyDispatchRoute>()
                };
            }

            return _handlers;
        }
    }
}
