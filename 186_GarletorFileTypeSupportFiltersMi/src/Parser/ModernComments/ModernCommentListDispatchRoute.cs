/*
 * Subclasses the base comment list route with no changes, so modern comment lists use the same
 * dispatch logic while the route can be resolved and registered as its own type.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
    internal class ModernCommentListDispatchRoute : CommentListDispatchRoute
    {
        public ModernCommentListDispatchRoute(IDispatchRoutesConfiguration commentListDispatchConfiguration, ActiveDispatchRoutesService activeDispatchRoutesService)
            : base(commentListDispatchConfiguration, activeDispatchRoutesService)
        {
        }
    }
}
