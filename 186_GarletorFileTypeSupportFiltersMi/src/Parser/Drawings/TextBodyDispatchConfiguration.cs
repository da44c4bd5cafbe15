/*
 * Lists the routes used inside a txBody element: the text body routes, then the list-styles
 * dispatch route, then the drawing paragraph routes, in that order. TextBodyDispatchRoute hands
 * this configuration to ActiveDispatchRoutesService when it meets a txBody, and
 * TextBodyDispatchRoute also appears in this list itself.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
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
            // The list is built on the first call and then cached, so the container resolves these
            // routes once per configuration instance.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<TextBodyRoute>(),
                _container.Resolve<TextBodyDispatchRoute>(),
                _container.Resolve<TextListStylesDispatchRoute>(),
                _container.Resolve<DrawingParagraphRoute>(),
                _container.Resolve<DrawingParagraphDispatchRoute>()
            });
        }
    }
}
