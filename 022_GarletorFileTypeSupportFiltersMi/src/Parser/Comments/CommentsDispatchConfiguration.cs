/*
 * Supplies the routes used inside a comments part: comment elements, comment namespaces, stored
 * comment text and comment text dispatch. The list is built lazily on the first call and cached
 * after that.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Comments;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
    internal class CommentsDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Container _container;
        /// <summary>
        /// Stays null until Routes is first called.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public CommentsDispatchConfiguration(Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Resolved from the container only once. Later calls return the same list instance, so
            // any change a caller makes to it persists.
            return _handlers ??
                   (_handlers = new List<IRoute<Entity>>
                   {
                       _container.Resolve<CommentRoute>(),
                       _container.Resolve<CommentNamespacesRoute>(),
                       _container.Resolve<StoreCommentTextRoute>(),
                       _container.Resolve<StoreCommentTextDispatchRoute>()
                   });
        }
    }
}
