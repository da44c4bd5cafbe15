/*
 * Recognises a tx or cat element whose innermost open element, as tracked by SeriesContext, is
 * ser. It then passes that entity's type and LegendTextContainerDispatchConfiguration to
 * ActiveDispatchRoutesService.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
    internal class LegendTextContainerDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly LegendTextContainerDispatchConfiguration _dispatchConfiguration;
        private readonly SeriesContext _seriesContext;

        public LegendTextContainerDispatchRoute(ActiveDispatchRoutesService activeDispatchRoutesService, LegendTextContainerDispatchConfiguration dispatchConfiguration, SeriesContext seriesContext)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
            _seriesContext = seriesContext;
        }

        /// <summary>
        /// True only when SeriesContext reports ser as the innermost open element and the entity is
        /// tx or cat. Example: right after &lt;ser&gt; was pushed, a &lt;tx&gt; gives true; if a
        /// &lt;tx&gt; is still open, a &lt;cat&gt; sees tx as parent and gives false.
        /// </summary>
        private bool CanContainLegendText(Entity entity)
        {
            var parentEntity = _seriesContext.ParentEntity();

            // A null parent means no element is open, for example just after Clear with nothing
            // pushed yet.
            if (parentEntity == null || 
                !parentEntity.LocalNameIs("ser"))
            {
                return false;
            }

            return entity.LocalNameIs("tx") || entity.LocalNameIs("cat");
        }

        public bool CanHandle(Entity entity)
        {
            if (!CanContainLegendText(entity))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Only the entity type and the configuration are passed on; the entity object itself
            // is not.
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
