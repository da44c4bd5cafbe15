/*
 * Marks w:bdo and w:dir entities handled and passes each one, opening or closing tag, to the same
 * BidiOverrideAndEmbeddedConsumer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class BidiOverrideAndEmbeddedRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly BidiOverrideAndEmbeddedConsumer _consumer;

		public BidiOverrideAndEmbeddedRoute(DocxParserContext context, BidiOverrideAndEmbeddedConsumer consumer)
		{
			_context = context;
			_consumer = consumer;
		}

		public bool CanHandle(Entity entity)
		{
			// The route does not tell the two names apart. The consumer receives the whole entity
			// and can read its name.
			return entity.Name == "w:bdo" || entity.Name == "w:dir";
		}

		public void Handle(Entity entity)
		{
			_context.SetEntityHandled();
			_consumer.Consume(entity);
		}
	}
}
