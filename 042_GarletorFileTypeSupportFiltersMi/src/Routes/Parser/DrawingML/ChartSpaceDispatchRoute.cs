/*
 * Switches dispatch into the chart-space route set when a chartSpace entity arrives. The entity is
 * flagged as handled in the shared DocxParserContext, and its tag type is passed with
 * ChartSpaceDispatchConfiguration to ActiveDispatchRoutesService, which routes from there.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
    /// <summary>
    /// Receives a chart space entity and all subsequent entities until the end of the current chart space and dispatches
    /// them in the *ChartSpace context*
    /// </summary>
    internal class ChartSpaceDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly ChartSpaceDispatchConfiguration _dispatchConfiguration;

        public ChartSpaceDispatchRoute(
            DocxParserContext dispatchContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            ChartSpaceDispatchConfiguration dispatchConfiguration)
        {
            _docxParserContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        /// <summary>
        /// There is no tag-type check, so both the opening and the closing chartSpace entity reach
        /// Handle.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("chartSpace");
        }

        public void Handle(Entity entity)
        {
            // Flags the entity as handled before dispatch. It then forwards the entity's own tag
            // type rather than a fixed start tag, so the start and end of chartSpace each reach
            // Process with their own type.
            _docxParserContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
