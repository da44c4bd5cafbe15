/*
 * Claims elements whose local name is nvSpPr or nvCxnSpPr. For each one, it passes the entity's
 * type and the ShapeNonVisualPropertiesDispatchConfiguration to
 * ActiveDispatchRoutesService.Process. Before that call, it marks the entity as handled in the
 * shared DispatchContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class ShapeNonVisualPropertiesDispatchRoute : IRoute<Entity>
    {
		private readonly DispatchContext _dispatchContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly ShapeNonVisualPropertiesDispatchConfiguration _dispatchConfiguration;

        public ShapeNonVisualPropertiesDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, ShapeNonVisualPropertiesDispatchConfiguration dispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Either name is enough. Start and end tags are not told apart here, so both reach
            // Handle.
            if (!entity.LocalNameIs("nvSpPr") && !entity.LocalNameIs("nvCxnSpPr"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The handled mark is set before Process runs, so it stays set even if Process throws.
            _dispatchContext.SetEntityHandled();

            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
