/*
 * Marks which title is active when a title entity that is not an end tag arrives. It chooses
 * between the chart title and an axis title by the name of the enclosing scope held in
 * EntityScopeContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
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
            if (!entity.LocalNameIs("title") ||
                entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Example: a title under catAx, valAx, dateAx or serAx sets the axis title, and one
            // under chart sets the chart title. Any other parent name, null included, matches no
            // case and changes nothing.
            switch (_entityScopeContext.ParentScopeName)
            {
                case "chart":
                    _chartsContext.SetActiveChartTitle();
                    break;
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
