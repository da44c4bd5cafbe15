/*
 * Dispatches the contents of a Font or PgfFont collection. It claims the start tag of either
 * collection and any end tag while one of them is the current scope. It registers itself with
 * FontInnerEntitiesRoute for the leaf tags and EndOfFontRoute for the close, and hands each
 * claimed entity type to the active-routes provider.
 */
using System.Linq;
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Font
{
	internal class FontAndPgfFontDispatchRoute : DispatchRoute<MifEntity>
	{
		private readonly IComponentContext _diContainer;
		private readonly EntityScopeContext _entityScopeContext;
		private readonly ActiveRoutesConfigurationProvider _activeRoutesConfigurationProvider;

		public FontAndPgfFontDispatchRoute(IComponentContext diContainer,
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
			this.AddRoute(_diContainer.Resolve<FontInnerEntitiesRoute>());
			this.AddRoute(_diContainer.Resolve<EndOfFontRoute>());
		}

		protected override bool CanHandle(MifEntity message)
		{
			string[] fontEntities = {"Font", "PgfFont"};

			bool fontTagStarted = message.Type == EntityType.CollectionStartTag && fontEntities.Contains(message.Name);
			// As in the catalog dispatchers, the end tag is matched through the current scope
			// name, so CurrentScope must be non-null when an end tag arrives. The comparison is
			// case-sensitive, so "font" matches neither name.
			bool fontTagEnded = message.Type == EntityType.CollectionEndTag && fontEntities.Contains(_entityScopeContext.CurrentScope.Name);
			return fontTagStarted || fontTagEnded;
		}

		protected override void Handle(MifEntity message)
		{
			_activeRoutesConfigurationProvider.Process(message.Type, this);
		}
	}
}
