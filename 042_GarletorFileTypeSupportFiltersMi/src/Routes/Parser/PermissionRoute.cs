/*
 * Routes Word permission range start and end elements to the permission consumer, except while the
 * parser is inside content-control content.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class PermissionRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly PermissionConsumer _permissionConsumer;
        private readonly EntityScopeContext _entityScopeContext;

        public PermissionRoute(DocxParserContext docxParserContext, PermissionConsumer permissionConsumer, EntityScopeContext entityScopeContext)
        {
            _docxParserContext = docxParserContext;
            _permissionConsumer = permissionConsumer;
            _entityScopeContext = entityScopeContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Both conditions must hold: the name is w:permStart or w:permEnd, and the current
            // scope is not w:sdtContent, compared ordinally; CurrentScope is dereferenced, so a
            // scope must be active when this is asked.
            return IsPermissionEntity(entity) && !string.Equals(_entityScopeContext.CurrentScope.Name, "w:sdtContent");
        }

        public void Handle(Entity entity)
        {
            // The entity is flagged as handled on the shared parser context before the consumer
            // sees it.
            _docxParserContext.SetEntityHandled();
            _permissionConsumer.Consume(entity);
        }

        private bool IsPermissionEntity(Entity entity)
        {
            return entity.Name == "w:permStart" || entity.Name == "w:permEnd";
        }
    }
}
