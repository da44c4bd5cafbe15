/*
 * Sets the kind of chart title on the shared charts parser context each time a title element
 * opens. The kind comes from the local name of the enclosing element in the entity scope. End tags
 * are skipped, so the kind stays as the opening tag set it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Charts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
    /// <summary>
    /// Notes whether a chart title (c:title) that starts is the title of the chart or of one of
    /// its axes, for the context its text is given.
    /// </summary>
    internal class TitleInChartRoute : IRoute<Entity>
    {
        private readonly EntityScopeContext _entityScopeContext;
        private readonly ChartsParserContext _chartsParserContext;

        public TitleInChartRoute(EntityScopeContext entityScopeContext, ChartsParserContext chartsParserContext)
        {
            _entityScopeContext = entityScopeContext;
            _chartsParserContext = chartsParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Matches on the local name, so a title under any prefix counts.
            return entity.LocalNameIs("title") && !entity.IsEndTag();
        }

        public void Handle(Entity entity)
        {
            // With no parent scope the name is empty, and the switch falls to the default.
            var parentName = _entityScopeContext.ParentScopeName ?? string.Empty;
            // IndexOf gives -1 when there is no prefix, so Substring(0) keeps the whole name;
            // "c:valAx" gives "valAx".
            var parentLocalName = parentName.Substring(parentName.IndexOf(':') + 1);
            switch (parentLocalName)
            {
                case "catAx":
                case "valAx":
                case "dateAx":
                case "serAx":
                    _chartsParserContext.ChartTitleType = ChartTitleType.Axis;
                    break;
                // Any other parent name, an empty one included, gives a chart title.
                default:
                    _chartsParserContext.ChartTitleType = ChartTitleType.Chart;
                    break;
            }
        }
    }
}
