using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Garletor.FileTypeSupport.Filters.Html.HtmlParserImpl;
using Garletor.FileTypeSupport.Filters.Html.Infrastructure.Attributes;

namespace Garletor.FileTypeSupport.Filters.Html.Infrastructure
{
    /// <summary>
    /// Sends each entity of a page to the routes' handlers (their Handle(Entity) methods). A handler marked
    /// <see cref="EmbeddedContentRouteAttribute"/> takes part only where the file type sends content to an embedded
    /// content processor; an entity of content that is not HTML (inside script and style) goes only to the handlers
    /// marked for it, <see cref="NonHtmlContentParserRouteAttribute"/> when parsing and
    /// <see cref="NonHtmlContentWriterRouteAttribute"/> when writing.
    /// </summary>
    internal class EntityRouter
    {
        private readonly List<Handler> _handlers;
        private readonly Func<bool> _embeddedContentIsProcessed;

        public EntityRouter(bool isWriter, Func<bool> embeddedContentIsProcessed, params object[] routes)
        {
            _embeddedContentIsProcessed = embeddedContentIsProcessed;
            var nonHtmlAttribute = isWriter ? typeof(NonHtmlContentWriterRouteAttribute) : typeof(NonHtmlContentParserRouteAttribute);
            _handlers = routes.SelectMany(route => route.GetType()
                    .GetMethods(BindingFlags.Instance | BindingFlags.Public)
                    .Where(method => method.Name == "Handle" && method.GetParameters().Length == 1 && method.GetParameters()[0].ParameterType == typeof(Entity))
                    .Select(method => new Handler
                    {
                        Route = route,
                        Method = method,
                        IsEmbeddedContentRoute = method.IsDefined(typeof(EmbeddedContentRouteAttribute), false),
                        TakesNonHtmlContent = method.IsDefined(nonHtmlAttribute, false)
                    }))
                .ToList();
        }

        public void Route(Entity entity, bool isNonHtmlContent)
        {
            foreach (var handler in _handlers)
            {
                if ((handler.IsEmbeddedContentRoute && !_embeddedContentIsProcessed()) || (isNonHtmlContent && !handler.TakesNonHtmlContent))
                {
                    continue;
                }
                try
                {
                    handler.Method.Invoke(handler.Route, new object[] { entity });
                }
                catch (TargetInvocationException exception) when (exception.InnerException != null)
                {
                    ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
                }
            }
        }

        private class Handler
        {
            public object Route;
            public MethodInfo Method;
            public bool IsEmbeddedContentRoute;
            public bool TakesNonHtmlContent;
        }
    }
}
