/*
 * Marks content-part entities as handled, then passes their entity type to the active dispatch
 * service with the content-part dispatch configuration. Start and end tags are treated alike.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;
using TagConstants = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.TagConstants;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class ContentPartDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly ContentPartDispatchConfiguration _contentPartDispatchConfiguration;

		public ContentPartDispatchRoute(DocxParserContext context,
			ActiveDispatchRoutesService activeDispatch,
			ContentPartDispatchConfiguration contentPartDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_contentPartDispatchConfiguration = contentPartDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == TagConstants.Ename_ContentPart;
		}

		public void Handle(Entity entity)
		{
			// Here the handled flag is set before dispatch, while the comment dispatch route sets
			// it after dispatching.
			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _contentPartDispatchConfiguration);
		}
	}
}
