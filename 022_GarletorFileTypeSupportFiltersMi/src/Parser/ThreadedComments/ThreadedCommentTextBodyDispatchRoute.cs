/*
 * Starts processing of one threadedComment element. CanHandle accepts entities by local name.
 * Handle copies the element's personId and dT attribute values into the shared
 * ThreadedCommentTextContext, marks the entity handled, and then dispatches the element's inner
 * markup through the text body configuration. Because the author and date are set first, every
 * text that ThreadedCommentTextRoute stores during that dispatch is tagged with them.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments
{
    internal class ThreadedCommentTextBodyDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly ThreadedCommentTextBodyDispatchConfiguration _threadedCommentTextBodyDispatchConfiguration;
        private readonly ThreadedCommentTextContext _threadedCommentTextContext;

        public ThreadedCommentTextBodyDispatchRoute(
            DispatchContext dispatchContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            ThreadedCommentTextBodyDispatchConfiguration threadedCommentTextBodyDispatchConfiguration,
            ThreadedCommentTextContext threadedCommentTextContext)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _threadedCommentTextBodyDispatchConfiguration = threadedCommentTextBodyDispatchConfiguration;
            _threadedCommentTextContext = threadedCommentTextContext;
        }

        /// <summary>
        /// Matches on local name only, so the namespace prefix of the element plays no part.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("threadedComment"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // These values stay in the context until the next threadedComment element overwrites
            // them; Clear on the context does not reset them.
            _threadedCommentTextContext.CurrentAuthorId = entity.GetAttributeByLocalName("personId").Value;
            _threadedCommentTextContext.DateTime = entity.GetAttributeByLocalName("dT").Value;

            _dispatchContext.SetEntityHandled();
            
            //process the text body markup
            _activeDispatchRoutesService.Process(entity.EntityType, _threadedCommentTextBodyDispatchConfiguration);
        }
    }
}
