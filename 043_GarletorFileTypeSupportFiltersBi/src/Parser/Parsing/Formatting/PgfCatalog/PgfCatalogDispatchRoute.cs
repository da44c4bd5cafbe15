/*
 * Recognises a PgfCatalog collection and dispatches its contents. It registers itself,
 * PgfDispatchRoute and PgfInPgfCatalogRoute, the last of which adds a new catalog entry for every
 * Pgf start tag. It passes the catalog's open and close entity types, with itself, to the
 * active-routes provider.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Pgf;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.PgfCatalog
{
	internal class PgfCatalogDispatchRoute : DispatchRoute<MifEntity>
	{
		private readonly IComponentContext _diContainer;
		private readonly ActiveRoutesConfigurationProvider _activeRoutesConfigurationProvider;
		private readonly EntityScopeContext _entityScopeContext;

		public PgfCatalogDispatchRoute(IComponentContext diContainer,
			ActiveRoutesConfigurationProvider activeRoutesConfigurationProvider,
			EntityScopeContext entityScopeContext) : base(diContainer)
		{
			_diContainer = diContainer;
			_activeRoutesConfigurationProvider = activeRoutesConfigurationProvider;
			_entityScopeContext = entityScopeContext;
		}

		protected override void RegisterRoutes()
		{
			this.AddRoute(this);
			this.AddRoute(_diContainer.Resolve<PgfDispatchRoute>());
			// PgfInPgfCatalogRoute is registered here rather than PgfInParaRoute, so a Pgf met
			// inside the catalog lands in PgfCatalog, not on a paragraph.
			this.AddRoute(_diContainer.Resolve<PgfInPgfCatalogRoute>());
		}

		protected override bool CanHandle(MifEntity message)
		{
			var dispatchingEntity = message.Type == EntityType.CollectionStartTag && message.Name == "PgfCatalog";
			// The end is matched by scope name. message.Type is tested first, so CurrentScope is
			// read only for end tags.
			var catalogTagEnded = message.Type == EntityType.CollectionEndTag && _entityScopeContext.CurrentScope.Name == "PgfCatalog";
			return dispatchingEntity || catalogTagEnded;
		}

		protected override void Handle(MifEntity message)
		{
			_activeRoutesConfigurationProvider.Process(message.Type, this);
		}
	}
}
