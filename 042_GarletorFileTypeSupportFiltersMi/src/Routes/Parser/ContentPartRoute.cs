/*
 * Forwards every entity named as a content part, whatever its tag type, straight to the content
 * part consumer. The route keeps no state and does no checks of its own.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using TagConstants = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.TagConstants;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class ContentPartRoute : IRoute<Entity>
	{
		private readonly ContentPartConsumer _contentPartConsumer;

		public ContentPartRoute(ContentPartConsumer contentPartConsumer)
		{
			_contentPartConsumer = contentPartConsumer;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == TagConstants.Ename_ContentPart;
		}

		public void Handle(Entity entity)
		{
			_contentPartConsumer.Consume(entity);
		}
	}
}
