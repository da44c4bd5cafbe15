/*
 * Stores a tx entity into ChartsContext as title text.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
	internal class StoreTitleTextRoute : IRoute<Entity>
	{
		private readonly ChartsContext _chartsContext;

		public StoreTitleTextRoute(ChartsContext chartsContext)
		{
			_chartsContext = chartsContext;
		}

		/// <summary>
		/// Only the tx entity itself is stored here. StoreTitleTextDispatchRoute checks the same
		/// name within TitleDispatchConfiguration.
		/// </summary>
		public bool CanHandle(Entity entity) => entity.LocalNameIs("tx");

		public void Handle(Entity entity)
		{
			_chartsContext.StoreTitleTextEntity(entity);
		}
	}
}
