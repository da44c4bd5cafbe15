/*
 * Handles the non-visual drawing property entities of pictures, shapes and shape groups. It marks
 * each one handled on the shared DocxParserContext. It then hands the entity type, with the
 * NonVisualDrawingPropertiesDispatchConfiguration, to ActiveDispatchRoutesService. Its name test
 * is the same as the one in NonVisualDrawingPropertiesRoute, so both routes accept the same
 * entities.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class NonVisualDrawingPropertiesDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly NonVisualDrawingPropertiesDispatchConfiguration _nonVisualDrawingPropertiesDispatchConfiguration;

        public NonVisualDrawingPropertiesDispatchRoute(DocxParserContext docxParserContext, ActiveDispatchRoutesService activeDispatch,
                                                       NonVisualDrawingPropertiesDispatchConfiguration nonVisualDrawingPropertiesDispatchConfiguration)
        {
            _docxParserContext = docxParserContext;
            _activeDispatch = activeDispatch;
            _nonVisualDrawingPropertiesDispatchConfiguration = nonVisualDrawingPropertiesDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            return IsNonVisualDrawingProperties(entity.Name);
        }

        public void Handle(Entity entity)
        {
            // The handled flag is set before dispatching, so it is already in place when the
            // dispatch service runs with this configuration.
            _docxParserContext.SetEntityHandled();

            _activeDispatch.Process(entity.EntityType, _nonVisualDrawingPropertiesDispatchConfiguration);
        }

        private static bool IsNonVisualDrawingProperties(string tagName)
        {
            // Three names only: the inline DocProperties and diagram drawing scopes that
            // HyperlinkOnClickRoute also accepts are not matched here.
            return tagName == EntityName.Picture.CNVPr ||
                   tagName == EntityName.ShapeRelated.CNVPr ||
                   tagName == EntityName.ShapeGroup.CNVPr;
        }
    }
}
