/*
 * Matches wpg:wgp entities, marks each one handled in the parser context and passes its entity
 * type, with the group dispatch configuration, to the shared active dispatch service. Both start
 * and end tags are handled the same way.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class GroupDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly GroupDispatchConfiguration _groupDispatchConfiguration;

        public GroupDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch, GroupDispatchConfiguration groupDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _groupDispatchConfiguration = groupDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // GroupRoute matches this same name.
            return entity.Name == "wpg:wgp";
        }

        public void Handle(Entity entity)
        {
            _context.SetEntityHandled();
            _activeDispatch.Process(entity.EntityType, _groupDispatchConfiguration);
        }
    }
}
