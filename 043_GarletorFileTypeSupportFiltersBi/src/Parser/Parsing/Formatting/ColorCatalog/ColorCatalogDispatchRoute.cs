/*
 * Recognises a ColorCatalog collection in the MIF entity stream and dispatches its contents. It
 * registers itself together with ColorRoute and ColorInnerEntitiesRoute. On both the opening and
 * the closing of the catalog, it passes the entity type and itself to the active-routes provider.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.ColorCatalog
{
	internal class ColorCatalogDispatchRoute : DispatchRoute<MifEntity>
	{
		private readonly IComponentContext _diContainer;
		private readonly ActiveRoutesConfigurationProvider _activeRoutesConfigurationProvider;
		private readonly EntityScopeContext _entityScopeContext;

		public ColorCatalogDispatchRoute(IComponentContext diContainer,
			ActiveRoutesConfigurationProvider activeRoutesConfigurationProvider,
			EntityScopeContext entityScopeContext) : base(diContainer)
		{
			_diContainer = diContainer;
			_activeRoutesConfigurationProvider = activeRoutesConfigurationProvider;
			_entityScopeContext = entityScopeContext;
		}

		protected override void RegisterRoutes()
		{
			// The dispatcher is added as one of its own routes, ahead of the two routes resolved
			// from the container.
			this.AddRoute(this);
			this.AddRoute(_diContainer.Resolve<ColorRoute>());
			this.AddRoute(_diContainer.Resolve<ColorInnerEntitiesRoute>());
		}

		protected override bool CanHandle(MifEntity message)
		{
			var dispatchingEntity = message.Type == EntityType.CollectionStartTag && message.Name == "ColorCatalog";
			// An end tag is matched by the current scope name rather than by message.Name, so
			// CurrentScope must still name the collection being closed. Because && short-circuits,
			// the scope is read only for end tags.
			var catalogTagEnded = message.Type == EntityType.CollectionEndTag && _entityScopeContext.CurrentScope.Name == "ColorCatalog";
			return dispatchingEntity || catalogTagEnded;
		}

		protected override void Handle(MifEntity message)
		{
			_activeRoutesConfigurationProvider.Process(message.Type, this);
		}
	}
}
