/*
 * Resolves three routes on the first call and caches the list. CommentDispatchRoute comes first,
 * then CommentRoute, then CommentsDispatchRoute, and every later call returns that same list.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    /// <summary>
    /// The 'Concrete Product' class
    /// </summary>
    internal class CommentsDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Only read inside Routes, so resolution failures show up on the first call rather than at
        /// construction.
        /// </summary>
        private readonly Container _container;
        public CommentsDispatchConfiguration(Container container)
        {
            _container = container;
        }

        private List<IRoute<Core.Infrastructure.MarkupReader.Entity>> _routes;
        public List<IRoute<Core.Infrastructure.MarkupReader.Entity>> Routes()
        {
            // A null field marks the list as unbuilt, and it stays null until the first call
            // finishes.
            if (_routes == null)
            {
                _routes = new List<IRoute<Core.Infrastructure.MarkupReader.Entity>>()
                {
                    _container.Resolve<CommentDispatchRoute>(),
                    _container.Resolve<CommentRoute>(),
                    _container.Resolve<CommentsDispatchRoute>()
                };
            }
            return _routes;
        }
    }
}
