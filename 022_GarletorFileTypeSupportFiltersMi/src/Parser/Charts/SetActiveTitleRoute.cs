/*
 * Switches the chart context between the chart title and an axis title when a title element opens,
 * judging by the element that encloses it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
    /// <summary>
    /// Marks whether the next title text belongs to the chart or to an axis, by the element the
    /// title is in.
    /// </summary>
    internal class SetActiveTitleRoute : IRoute<Entity>
    {
        private readonly EntityScopeContext _entityScopeContext;
        private readonly ChartsContext _chartsContext;

        public SetActiveTitleRoute(EntityScopeContext entityScopeContext, ChartsContext chartsContext)
        {
            _entityScopeContext = entityScopeContext;
            _chartsContext = chartsContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Both start and empty title tags count, but end tags do not.
            return entity.LocalNameIs("title") && !entity.IsEndTag();
        }

        public void Handle(Entity entity)
        {
            // A title under any other parent leaves the active title as it was.
            switch (_entityScopeContext.ParentScopeName)
            {
                case "chart":
                    _chartsContext.SetActiveChartTitle();
                    break;
                // All four axis kinds share the axis title.
                case "catAx":
                case "valAx":
                case "dateAx":
                case "serAx":
                    _chartsContext.SetActiveAxisTitle();
                    break;
            }
        }
    }
}
