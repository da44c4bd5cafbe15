/*
 * Stores tx entities, start and end tags alike, as title text in ChartsContext. Unlike
 * StoreTitleTextEntitiesRoute, it rejects every entity with another local name;
 * TitleDispatchConfiguration lists it last.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
	internal class StoreTitleTextRoute : IRoute<Entity>
    {
        private readonly ChartsContext _chartsContext;

        public StoreTitleTextRoute(ChartsContext chartsContext)
        {
            _chartsContext = chartsContext;
        }

        public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("tx"))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
	    {
			_chartsContext.StoreTitleTextEntity(entity);
		}
	}
}
