/*
 * Marks each diagram connection element handled and gives it to the connection consumer, for every
 * entity type with that name.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
  internal class DiagramConnectionRoute
  {
    private readonly DocxParserProcessingContext _docxParserContext;
    private readonly DiagramConnectionConsumer _diagramConnectionConsumer;

    public DiagramConnectionRoute(DocxParserProcessingContext docxParserContext, DiagramConnectionConsumer diagramConnectionConsumer)
    {
      _docxParserContext = docxParserContext;
      _diagramConnectionConsumer = diagramConnectionConsumer;
    }

    public void Handle(Entity entity)
    {
      if (entity.Name != "dgm:cxn")
      {
        return;
      }

      // Marked handled first, then consumed; the consumer receives the whole entity and decides
      // what to read from it.
      _docxParserContext.SetEntityHandled();
      _diagramConnectionConsumer.Consume(entity);
    }
  }
}
