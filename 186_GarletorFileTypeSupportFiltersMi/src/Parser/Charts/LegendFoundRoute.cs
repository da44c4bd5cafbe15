/*
 * Records in the shared charts context that a legend was seen, when a "legend" element turns up.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
    internal class LegendFoundRoute : IRoute<Entity>
    {
        private readonly ChartsContext _chartContext;

        public LegendFoundRoute(ChartsContext chartContext)
        {
            _chartContext = chartContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("legend");
        }

        /// <summary>
        /// The flag is set to true for every matching entity, whatever its tag kind. This route
        /// never clears it.
        /// </summary>
        public void Handle(Entity entity)
        {
           _chartContext.LegendIsPresent = true;
        }
    }
}
