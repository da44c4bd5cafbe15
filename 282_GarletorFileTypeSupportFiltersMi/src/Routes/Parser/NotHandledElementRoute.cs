using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    /// <summary>
	/// Represents step (route) which handles all not handled elements.
	/// </summary>
    internal class NotHandledElementRoute
    {
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly NotHandledDispatchConfiguration _notHandledDispatchConfiguration;

        /// <summary>
		/// Creates instance of NotHandledElementRoute
		/// </summary>
        /// <param name="activeDispatch">Active dispatch service</param>
		/// <param name="notHandledDispatchConfiguration">Dispatch configuration</param>
        public NotHandledElementRoute(ActiveDispatchRoutesService activeDispatch, NotHandledDispatchConfiguration notHandledDispatchConfiguration)
        {
            _activeDispatch = activeDispatch;
            _notHandledDispatchConfiguration = notHandledDispatchConfiguration;
        }

        /// <summary>
        /// Handles notHandled entity
        /// </summary>
        /// <param name="notHandled">Record of entity that has not been handled. If we receive this message we will pass processing to the dispatch configuration service</param>
        public void Handle(EntityNotHandled notHandled)
        {
            Entity entity = notHandled.Entity;
            // Only start and end tags are redispatched; text, whitespace and other entity types
            // that no route handled are dropped here.
            bool isTagStartEndOrSpan = entity.EntityType == EntityType.StartTag || entity.EntityType == EntityType.EndTag;
            if (!isTagStartEndOrSpan)
            {
                return;
            }
            // Unhandled tags are handed to the not-handled dispatch configuration, so their
            // processing depends on which routes that configuration activates.
            _activeDispatch.Process(notHandled.Entity.EntityType, _notHandledDispatchConfiguration);
        }
    }
}
