/*
 * Matches a:graphic entities, marks each one handled in the parser context and hands its entity
 * type, with the graphic dispatch configuration, to the shared active dispatch service. Any entity
 * type, start or end, follows the same two steps.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class GraphicDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly GraphicDispatchConfiguration _graphicDispatchConfiguration;

        public GraphicDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch, GraphicDispatchConfiguration graphicDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _graphicDispatchConfiguration = graphicDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "a:graphic";
        }

        public void Handle(Entity entity)
        {
            _context.SetEntityHandled();
            // The configuration is fixed at construction, so every a:graphic entity is dispatched
            // with the same one.
            _activeDispatch.Process(entity.EntityType, _graphicDispatchConfiguration);
        }
    }
}
