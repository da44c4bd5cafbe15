/*
 * Recognises the AFrames collection and registers three routes: itself, the route that adds frames
 * to the AFrames list, and the frame dispatch route. Handle only passes the tag type and this
 * route to the active-routes provider.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Frames
{
	internal class AFramesDispatchRoute : DispatchRoute<MifEntity>
	{
		private readonly IComponentContext _diContainer;
		private readonly EntityScopeContext _entityScopeContext;
		private readonly ActiveRoutesConfigurationProvider _activeRoutesConfigurationProvider;

		public AFramesDispatchRoute(IComponentContext diContainer)
			: base(diContainer)
		{
			_diContainer = diContainer;
			// The scope context and the provider are resolved from the container once, at
			// construction.
			_entityScopeContext = diContainer.Resolve<EntityScopeContext>();
			_activeRoutesConfigurationProvider = diContainer.Resolve<ActiveRoutesConfigurationProvider>();
		}

		protected override bool CanHandle(MifEntity message)
		{
			bool isAFramesStartTag = message.Type == EntityType.CollectionStartTag && message.Name == "AFrames";
			// The start tag is recognised by its name. The end tag is recognised because the
			// current scope is AFrames; its own name is not checked.
			bool isAFramesEndTag = message.Type == EntityType.CollectionEndTag && _entityScopeContext.CurrentScope.Name == "AFrames";

			return isAFramesStartTag || isAFramesEndTag;
		}

		protected override void Handle(MifEntity message)
		{
			_activeRoutesConfigurationProvider.Process(message.Type, this);
		}

		protected override void RegisterRoutes()
		{
			this.AddRoute(this);
			this.AddRoute(_diContainer.Resolve<FrameInAFramesRoute>());
			this.AddRoute(_diContainer.Resolve<FrameDispatchRoute>());
		}
	}
}
