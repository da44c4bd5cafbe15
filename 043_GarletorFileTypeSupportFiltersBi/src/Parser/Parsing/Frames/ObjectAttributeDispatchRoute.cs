/*
 * Recognises an ObjectAttribute collection and registers itself plus the route that fills in the
 * attribute's Tag and Value leaves. Handle passes only the tag type and this route to the
 * active-routes provider.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Frames
{
	internal class ObjectAttributeDispatchRoute : DispatchRoute<MifEntity>
	{
		private readonly IComponentContext _diContainer;
		private readonly EntityScopeContext _entityScopeContext;
		private readonly ActiveRoutesConfigurationProvider _activeRoutesConfigurationProvider;

		public ObjectAttributeDispatchRoute(IComponentContext diContainer)
			: base(diContainer)
		{
			_diContainer = diContainer;
			// The dependencies are resolved from the container once, at construction.
			_entityScopeContext = diContainer.Resolve<EntityScopeContext>();
			_activeRoutesConfigurationProvider = diContainer.Resolve<ActiveRoutesConfigurationProvider>();
		}

		protected override bool CanHandle(MifEntity message)
		{
			var isObjectFoundTag = message.Type == EntityType.CollectionStartTag && message.Name == "ObjectAttribute";
			// The start tag is matched by its name. The end tag is matched because the current
			// scope is ObjectAttribute.
			var isObjectEndTag = message.Type == EntityType.CollectionEndTag && _entityScopeContext.CurrentScope.Name == "ObjectAttribute";

			return isObjectFoundTag || isObjectEndTag;
		}

		protected override void Handle(MifEntity message)
		{
			_activeRoutesConfigurationProvider.Process(message.Type, this);
		}

		protected override void RegisterRoutes()
		{
			this.AddRoute(this);
			this.AddRoute(_diContainer.Resolve<ObjectAttributeInnerEntitiesRoute>());
		}
	}
}
