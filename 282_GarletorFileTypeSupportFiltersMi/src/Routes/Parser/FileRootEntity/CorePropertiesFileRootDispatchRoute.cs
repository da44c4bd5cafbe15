/*
 * Switches parsing to core-properties handling when the cp:coreProperties element is seen. For
 * that name only, it marks the entity handled and passes the entity's type, together with
 * CorePropertiesDispatchConfiguration, to ActiveDispatchRoutesService.Process. Entities with any
 * other name return at once without being marked, so other routes still see them unhandled.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.FileRootEntity
{
    class CorePropertiesFileRootDispatchRoute
    {
        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly CorePropertiesDispatchConfiguration _corePropertiesDispatchConfiguration;

        public CorePropertiesFileRootDispatchRoute(DocxParserProcessingContext docxParserContext, ActiveDispatchRoutesService activeDispatch, CorePropertiesDispatchConfiguration corePropertiesDispatchConfiguration)
        {
            _docxParserContext = docxParserContext;
            _activeDispatch = activeDispatch;
            _corePropertiesDispatchConfiguration = corePropertiesDispatchConfiguration;
        }

        public virtual void Handle(Entity entity)
        {
            if (entity.Name != "cp:coreProperties")
            {
                return;
            }

            _docxParserContext.SetEntityHandled();
            // Only the entity type is forwarded, not the entity, so what happens for a start tag
            // versus an end tag is decided inside Process.
            _activeDispatch.Process(entity.EntityType, _corePropertiesDispatchConfiguration);
        }  
    }
}
