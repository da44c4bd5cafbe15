/*
 * Marks a w:cr entity handled and triggers CarriageReturnConsumer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class CarriageReturnRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly CarriageReturnConsumer _carriageReturnConsumer;

		public CarriageReturnRoute(DocxParserContext context, CarriageReturnConsumer carriageReturnConsumer)
		{
			_context = context;
			_carriageReturnConsumer = carriageReturnConsumer;
		}

		public bool CanHandle(Entity entity)
		{
			// Unlike BreakRoute, there is no w:r scope check, so a w:cr is handled wherever it
			// appears.
			return entity.Name == "w:cr";
		}

		public void Handle(Entity entity)
		{
			_context.SetEntityHandled();		
			// The consumer takes no argument, so nothing about the entity, including whether it is
			// an opening or closing tag, reaches it.
			_carriageReturnConsumer.Consume();		
		}
	}
}
