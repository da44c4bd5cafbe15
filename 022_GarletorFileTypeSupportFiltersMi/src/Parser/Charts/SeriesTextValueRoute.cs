/*
 * Stores text or whitespace found under v inside tx into ChartsContext as legend text.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
	internal class SeriesTextValueRoute : IRoute<Entity>
	{
		private readonly EntityScopeContext _entityScopeContext;
		private readonly ChartsContext _chartsContext;

		public SeriesTextValueRoute(EntityScopeContext entityScopeContext, ChartsContext chartsContext)
		{
			_entityScopeContext = entityScopeContext;
			_chartsContext = chartsContext;
		}

		/// <summary>
		/// Both checks must pass, and the parent sequence comes from EntityScopeContext. For
		/// example, whitespace directly under tx with no v parent is not handled here.
		/// </summary>
		public bool CanHandle(Entity entity) => entity.IsTextOrWhitespace() && _entityScopeContext.HasSequenceInParents("v", "tx");

        public void Handle(Entity entity)
		{
			_chartsContext.StoreLegendText(entity);
		}
	}
}
