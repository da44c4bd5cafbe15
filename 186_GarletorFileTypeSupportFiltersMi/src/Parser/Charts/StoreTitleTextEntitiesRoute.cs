/*
 * Accepts any entity and stores it in ChartsContext as title text, with no filter on name or tag
 * kind. StoreTitleTextDispatchConfiguration lists it after its hyperlink and tx routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
    internal class StoreTitleTextEntitiesRoute : IRoute<Entity>
    {
        private readonly ChartsContext _chartsContext;

        public StoreTitleTextEntitiesRoute(ChartsContext chartsContext)
        {
            _chartsContext = chartsContext;
        }
     
        public bool CanHandle(Entity entity)
		{
			return true;
		}

		public void Handle(Entity entity)
	    {
			_chartsContext.StoreTitleTextEntity(entity);
		}
	}
}
