/*
 * Accepts every entity it is offered and appends it to the text body of the current diagram point
 * in the shared DiagramParserContext, so it captures whatever the dispatcher sends it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
    internal class StoreDiagramPointEntitiesRoute : IRoute<Entity>
    {
        private readonly DiagramParserContext _diagramParserContext;

        public StoreDiagramPointEntitiesRoute(DiagramParserContext diagramParserContext)
        {
            _diagramParserContext = diagramParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            return true;
        }

        public void Handle(Entity entity)
        {
            // DiagramPoint and its TextBody must be non-null by the time any entity arrives.
            _diagramParserContext.DiagramPoint.TextBody.Add(entity);
        }
    }
}
