/*
 * Collects text that sits directly inside a v element of a series, storing each such text or
 * whitespace entity in ChartsContext as legend text.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
	internal class LegendTextRoute : IRoute<Entity>
	{
		private readonly ChartsContext _chartsContext;
		private readonly SeriesContext _seriesContext;

		public LegendTextRoute(ChartsContext chartsContext, SeriesContext seriesContext)
		{
			_chartsContext = chartsContext;
			_seriesContext = seriesContext;
		}

		public bool CanHandle(Entity entity)
		{
			var result = false;

			// Because of the &&, the parent is looked up only for text or whitespace entities, and
			// the lookup expects SeriesContext to have an element open at that point.
			if (entity.IsTextOrWhitespace() &&
				_seriesContext.ParentEntity().LocalNameIs("v"))
			{
				result = true;
			}

			return result;
		}

		public void Handle(Entity entity)
		{
			_chartsContext.StoreLegendTextEntity(entity);
		}
	}
}
