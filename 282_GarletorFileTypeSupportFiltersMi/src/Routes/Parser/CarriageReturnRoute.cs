/*
 * Routes the "w:cr" element and ignores any other entity. A carriage return is marked handled in
 * the shared parser context and then reported to the carriage-return consumer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	internal class CarriageReturnRoute
	{
		private readonly DocxParserProcessingContext _context;
		private readonly CarriageReturnConsumer _carriageReturnConsumer;

		public CarriageReturnRoute(DocxParserProcessingContext context, CarriageReturnConsumer carriageReturnConsumer)
		{
			_context = context;
			_carriageReturnConsumer = carriageReturnConsumer;
		}

		public void Handle(Entity entity)
		{
			if (entity.Name != "w:cr")
			{
				return;
			}
			_context.SetEntityHandled();
			// The consumer gets no entity, only the call itself, since a carriage return carries
			// nothing more to read.
			_carriageReturnConsumer.Consume();
		}
	}
}
