/*
 * Accepts any entity and records it in SeriesContext, where start tags push and end tags pop,
 * keeping the open-element stack in step with the markup.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
    internal class SeriesEntityCacheRoute : IRoute<Entity>
    {
        private readonly SeriesContext _seriesContext;

        public SeriesEntityCacheRoute(SeriesContext seriesContext)
        {
            _seriesContext = seriesContext;
        }

        public bool CanHandle(Entity entity)
		{
			return true;
		}

		public void Handle(Entity entity)
	    {
            _seriesContext.Handle(entity);
        }
	}
}
