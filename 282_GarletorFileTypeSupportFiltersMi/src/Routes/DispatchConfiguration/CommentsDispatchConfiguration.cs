/*
 * Gives the handlers for the comments collection: the comment dispatch route, the comment route
 * and the comments dispatch route, in that order, resolved from the container on the first Routes
 * call.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class CommentsDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<Action<Entity>> _routes;

        public CommentsDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // Later calls return this cached list without asking the container again, so
            // registrations changed afterwards are not picked up.
            return _routes ?? (_routes = new List<Action<Entity>>() { 
                _container.Resolve<CommentDispatchRoute>().Handle,
                _container.Resolve<CommentRoute>().Handle,
                _container.Resolve<CommentsDispatchRoute>().Handle,
            });
        }

    }
}
