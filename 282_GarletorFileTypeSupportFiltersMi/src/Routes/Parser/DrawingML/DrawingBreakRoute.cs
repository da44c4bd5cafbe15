/*
 * Turns a drawing break element into one simple break, then leaves the current content formatting.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
  internal class DrawingBreakRoute
  {
    private readonly DocxParserProcessingContext _docxParserContext;
    private readonly SimpleBreakConsumer _simpleBreakConsumer;

    public DrawingBreakRoute(DocxParserProcessingContext docxParserContext, SimpleBreakConsumer simpleBreakConsumer)
    {
      _docxParserContext = docxParserContext;
      _simpleBreakConsumer = simpleBreakConsumer;
    }

    public void Handle(Entity entity)
    {
      if (entity.Name != "a:br")
      {
        return;
      }

      // Acting only on the end or empty tag gives one break per element; a start and end pair
      // would otherwise produce two.
      if (entity.EntityType != EntityType.EndTag && entity.EntityType != EntityType.EmptyTag)
      {
        return;
      }

      // The break is consumed before formatting is exited, so it is added while the current
      // formatting is still in effect.
      _simpleBreakConsumer.Consume();
      _docxParserContext.ExitContentFormatting(true);
    }
  }
}
