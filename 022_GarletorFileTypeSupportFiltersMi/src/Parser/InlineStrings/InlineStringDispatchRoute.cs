/*
 * Recognises an is element in a cell extracted for translation. It then hands the entity type and
 * the inline-string route configuration to ActiveDispatchRoutesService.Process. Cells not marked
 * for translation never reach that route set through this route.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.InlineStrings
{
    internal class InlineStringDispatchRoute : IRoute<Entity>
    {
        private readonly CellContext _cellContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly InlineStringDispatchConfiguration _inlineStringDispatchConfiguration;

        public InlineStringDispatchRoute(CellContext cellContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            InlineStringDispatchConfiguration inlineStringDispatchConfiguration)
        {
            _cellContext = cellContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _inlineStringDispatchConfiguration = inlineStringDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // The cell flag is tested first. After that only LocalNameIs decides, so both start
            // and end is tags qualify as far as this method goes.
            if (!_cellContext.Cell.IsExtractedForTranslation)
            {
                return false;
            }

            if (!entity.LocalNameIs("is"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Only the entity type is passed on, not the entity itself.
            _activeDispatchRoutesService.Process(entity.EntityType, _inlineStringDispatchConfiguration);
        }
    }
}
