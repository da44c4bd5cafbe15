/*
 * Handles the collection start and end tags of a Pgf, or of any scope named in the table-format
 * Pgf container list, as a dispatch route with its own child routes. Handle passes each matched
 * tag type and this route to the active-routes provider. On an end tag it also clears the shared
 * Pgf parsing context, so the next Pgf starts from an empty state.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Pgf
{
	internal class PgfDispatchRoute : DispatchRoute<MifEntity>
	{
		private readonly IComponentContext _diContainer;
		private readonly EntityScopeContext _scopeContext;
		private readonly ActiveRoutesConfigurationProvider _activeRoutesConfigurationProvider;
		private readonly PgfParsingContext _pgfParsingContext;

		public PgfDispatchRoute(IComponentContext diContainer, EntityScopeContext scopeContext, ActiveRoutesConfigurationProvider activeRoutesConfigurationProvider,
			PgfParsingContext pgfParsingContext)
			: base(diContainer)
		{
			_diContainer = diContainer;
			_scopeContext = scopeContext;
			_activeRoutesConfigurationProvider = activeRoutesConfigurationProvider;
			_pgfParsingContext = pgfParsingContext;
		}

		protected override void RegisterRoutes()
		{
			// Each child route is resolved from the container: the inner-entity, Pgf font, font
			// dispatch and Pgf end routes, in that order. The route then adds itself last.
			this.AddRoute(_diContainer.Resolve<PgfInnerEntitiesRoute>());
			this.AddRoute(_diContainer.Resolve<PgfFontRoute>());
			this.AddRoute(_diContainer.Resolve<FontAndPgfFontDispatchRoute>());
			this.AddRoute(_diContainer.Resolve<PgfEndsRoute>());
			this.AddRoute(this);
		}

		protected override bool CanHandle(MifEntity message)
		{
			// The current scope must be named Pgf or appear in PgfContainersInTableFormat. The
			// entity must also be a collection start or end tag, so a leaf tag never matches here.
			var shouldHandle = _scopeContext.CurrentScope.Name == "Pgf" || MifConstants.Tables.PgfContainersInTableFormat.Contains(_scopeContext.CurrentScope.Name);
			var isStartCollectionTag = message.Type == EntityType.CollectionStartTag;
			var isEndCollectionTag = message.Type == EntityType.CollectionEndTag;

			return shouldHandle && (isStartCollectionTag || isEndCollectionTag);
		}

		protected override void Handle(MifEntity message)
		{
			_activeRoutesConfigurationProvider.Process(message.Type, this);

			// Reset runs after Process, so the Pgf state is still intact while Process deals with
			// the end tag.
			if (message.Type == EntityType.CollectionEndTag)
			{
				_pgfParsingContext.Reset();
			}
		}
	}
}
