/*
 * Stores every entity it is given into ChartsContext as data label text.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
	internal class DataLabelTextEntitiesRoute : IRoute<Entity>
	{
		private readonly ChartsContext _chartsContext;

		public DataLabelTextEntitiesRoute(ChartsContext chartsContext)
		{
			_chartsContext = chartsContext;
		}

		/// <summary>
		/// Accepts any entity, so within DataLabelTextEntitiesDispatchConfiguration it acts as a
		/// catch-all alongside the tx dispatch route.
		/// </summary>
		public bool CanHandle(Entity entity) => true;

		public void Handle(Entity entity)
		{
			_chartsContext.StoreDataLabelText(entity);
		}
	}
}
