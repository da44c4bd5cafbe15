/*
 * Matches a:graphicData entities, marks each one handled in the parser context and passes its
 * entity type, together with the graphic-data dispatch configuration, to the shared active
 * dispatch service. Start and end tags take the same path, so the service is given that one
 * configuration for both.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class GraphicDataDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly GraphicDataDispatchConfiguration _graphicDataDispatchConfiguration;

        public GraphicDataDispatchRoute(DocxParserContext docxParserContext, ActiveDispatchRoutesService activeDispatch, GraphicDataDispatchConfiguration graphicDataDispatchConfiguration)
        {
            _docxParserContext = docxParserContext;
            _activeDispatch = activeDispatch;
            _graphicDataDispatchConfiguration = graphicDataDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "a:graphicData";
        }

        public void Handle(Entity entity)
        {
            _docxParserContext.SetEntityHandled();
            // Only the entity type reaches the dispatch service, not the entity itself.
            _activeDispatch.Process(entity.EntityType, _graphicDataDispatchConfiguration);
        }
    }
}
