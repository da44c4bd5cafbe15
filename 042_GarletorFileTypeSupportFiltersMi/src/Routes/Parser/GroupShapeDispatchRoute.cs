/*
 * Matches wpg:grpSp entities, marks each one handled in the parser context and passes its entity
 * type, with the group-shape dispatch configuration, to the shared active dispatch service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class GroupShapeDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly GroupShapeDispatchConfiguration _groupShapeDispatchConfiguration;

        public GroupShapeDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch, GroupShapeDispatchConfiguration groupShapeDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _groupShapeDispatchConfiguration = groupShapeDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // GroupShapeRoute matches this same name.
            return entity.Name == "wpg:grpSp";
        }

        public void Handle(Entity entity)
        {
            // Marking happens before dispatch, for start and end tags alike.
            _context.SetEntityHandled();
            _activeDispatch.Process(entity.EntityType, _groupShapeDispatchConfiguration);
        }
    }
}
