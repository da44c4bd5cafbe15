/*
 * Stores a tx entity into ChartsContext as data label text.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
	internal class DataLabelTextRoute : IRoute<Entity>
	{
		private readonly ChartsContext _chartsContext;

		public DataLabelTextRoute(ChartsContext chartsContext)
		{
			_chartsContext = chartsContext;
		}

		/// <summary>
		/// Only the tx entity itself is stored here. DataLabelTextEntitiesDispatchRoute checks the
		/// same name and sits in the same configuration list.
		/// </summary>
		public bool CanHandle(Entity entity) => entity.LocalNameIs("tx");

		public void Handle(Entity entity)
		{
			_chartsContext.StoreDataLabelText(entity);
		}
	}
}
