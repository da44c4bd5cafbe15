/*
 * Turns an a:br entity into a simple break. It consumes the break, then leaves the current content
 * formatting, passing true to ExitContentFormatting.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	internal class DrawingBreakRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly SimpleBreakConsumer _simpleBreakConsumer;

		public DrawingBreakRoute(DocxParserContext docxParserContext,
			SimpleBreakConsumer simpleBreakConsumer)
		{
			_docxParserContext = docxParserContext;
			_simpleBreakConsumer = simpleBreakConsumer;
		}

		public bool CanHandle(Entity entity)
		{
			if (entity.Name != "a:br")
			{
				return false;
			}
			// Start tags are rejected. A break written as an open and close pair is consumed once,
			// on its end tag. A self-closing break is consumed on its empty tag.
			if (entity.EntityType != EntityType.EmptyTag && entity.EntityType != EntityType.EndTag)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Unlike the dispatch routes, this route does not mark the entity as handled in the parser
		/// context.
		/// </summary>
		public void Handle(Entity entity)
		{
			_simpleBreakConsumer.Consume();
			_docxParserContext.ExitContentFormatting(true);
		}
	}
}
