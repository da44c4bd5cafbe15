/*
 * Recognizes nvGraphicFramePr. On any tag of that name, it marks the entity handled in
 * DispatchContext and hands the entity type and
 * GraphicFrameNonVisualPropertiesDispatchConfiguration to ActiveDispatchRoutesService. This lets
 * the cNvPr and hyperlink routes see the frame's non-visual properties.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class GraphicFrameNonVisualPropertiesDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly GraphicFrameNonVisualPropertiesDispatchConfiguration _dispatchConfiguration;

        public GraphicFrameNonVisualPropertiesDispatchRoute(
            DispatchContext dispatchContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            GraphicFrameNonVisualPropertiesDispatchConfiguration dispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        /// <summary>
        /// Start and end tags both match, because only the local name is compared.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs(ExcelDrawingConstants.GraphicFrameNonVisualPropertiesTag))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // This route is listed in its own configuration, so the nvGraphicFramePr end tag,
            // arriving while that set is active, comes back through here with its end-tag
            // EntityType.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
