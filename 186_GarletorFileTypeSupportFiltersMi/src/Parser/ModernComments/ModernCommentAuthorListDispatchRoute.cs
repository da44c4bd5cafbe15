/*
 * Reuses the base comment author list route and changes only the element that starts it,
 * authorLst. All dispatching is done by CommentAuthorListDispatchRoute.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
    internal class ModernCommentAuthorListDispatchRoute : CommentAuthorListDispatchRoute
    {
        public ModernCommentAuthorListDispatchRoute(IDispatchRoutesConfiguration commentAuthorListDispatchConfiguration,
            ActiveDispatchRoutesService activeDispatchRoutesService) : base(commentAuthorListDispatchConfiguration, activeDispatchRoutesService)
        {
        }

        /// <summary>
        /// Only the local name is checked. Unlike the author route, there is no IsEndTag test, so
        /// the authorLst end tag matches as well.
        /// </summary>
        public override bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("authorLst");
        }
    }
}
