/*
 * Hands every entity it is offered to EmbeddedObjectParserContext.SaveEmbeddedObjectEntity, since
 * CanHandle returns true unconditionally; this class does no filtering of which entities reach it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class SaveEmbeddedObjectInnerXmlRoute : IRoute<Entity>
	{
		private readonly EmbeddedObjectParserContext _embeddedObjectParserContext;

		public SaveEmbeddedObjectInnerXmlRoute(EmbeddedObjectParserContext embeddedObjectParserContext)
		{
			_embeddedObjectParserContext = embeddedObjectParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			return true;
		}

		public void Handle(Entity entity)
		{
			_embeddedObjectParserContext.SaveEmbeddedObjectEntity(entity);
		}
	}
}
