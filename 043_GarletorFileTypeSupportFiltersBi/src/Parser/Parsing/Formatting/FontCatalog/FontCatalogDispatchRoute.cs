/*
 * Recognises a FontCatalog collection and dispatches its contents. It registers itself,
 * FontAndPgfFontDispatchRoute for the inside and end of each font, and FontInFontCatalogRoute,
 * which creates catalog fonts on a Font start tag. The open and close of the catalog are passed to
 * the active-routes provider.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.FontCatalog
{
	internal class FontCatalogDispatchRoute : DispatchRoute<MifEntity>
	{
		private readonly IComponentContext _diContainer;
		private readonly EntityScopeContext _entityScopeContext;
		private readonly ActiveRoutesConfigurationProvider _activeRoutesConfigurationProvider;

		public FontCatalogDispatchRoute(IComponentContext diContainer, 
			EntityScopeContext entityScopeContext, 
			ActiveRoutesConfigurationProvider activeRoutesConfigurationProvider) : base(diContainer)
		{
			_diContainer = diContainer;
			_entityScopeContext = entityScopeContext;
			_activeRoutesConfigurationProvider = activeRoutesConfigurationProvider;
		}

		protected override void RegisterRoutes()
		{
			this.AddRoute(this);
			// Both of these routes accept a Font start tag. FontInFontCatalogRoute is the one that
			// creates and stores the font, while the font dispatcher covers its leaf tags and end
			// tag.
			this.AddRoute(_diContainer.Resolve<FontAndPgfFontDispatchRoute>());
			this.AddRoute(_diContainer.Resolve<FontInFontCatalogRoute>());
		}

		protected override bool CanHandle(MifEntity message)
		{
			var dispatchingEntity = message.Type == EntityType.CollectionStartTag && message.Name == "FontCatalog";
			// The catalog end is matched through the current scope name, which must still be
			// FontCatalog when its end tag arrives.
			var catalogTagEnded = message.Type == EntityType.CollectionEndTag && _entityScopeContext.CurrentScope.Name == "FontCatalog";
			return dispatchingEntity || catalogTagEnded;
		}

		protected override void Handle(MifEntity message)
		{
			_activeRoutesConfigurationProvider.Process(message.Type, this);
		}
	}
}
