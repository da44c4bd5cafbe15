/*
 * Routes the "w:ptab" element. It sets the entity as handled in the parser context and then gives
 * the entity to the positional tab consumer; any other entity leaves this route with no effect.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	internal class PositionalTabRoute
	{
		private readonly DocxParserProcessingContext _context;
		private readonly PositionalTabConsumer _positionalTabConsumer;

		public PositionalTabRoute(DocxParserProcessingContext context, PositionalTabConsumer positionalTabConsumer)
		{
			_context = context;
			_positionalTabConsumer = positionalTabConsumer;
		}

		public void Handle(Entity entity)
		{
			if (entity.Name != "w:ptab")
			{
				return;
			}
			_context.SetEntityHandled();
			_positionalTabConsumer.Consume(entity);
		}
	}
}
