/*
 * Dispatches the entities of a Math collection: its start and end tags, recognised by the current
 * scope being Math, are passed with this route to ActiveRoutesConfigurationProvider, and the
 * full-form and leaf-tag routes are registered beside it to populate the math container.
 */
#region Using Directives
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextLines;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
#endregion

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Math
{
	internal class MathDispatchRoute : DispatchRoute<MifEntity>
	{
		private readonly IComponentContext _diContainer;
		private readonly ActiveRoutesConfigurationProvider _activeRouteProvider;
		private readonly EntityScopeContext _entityScopeContext;

		public MathDispatchRoute(IComponentContext diContainer)
			: base(diContainer )
		{
			_diContainer = diContainer;
			_activeRouteProvider = _diContainer.Resolve<ActiveRoutesConfigurationProvider>();
			_entityScopeContext = _diContainer.Resolve<EntityScopeContext>();
		}

		protected override bool CanHandle(MifEntity message)
		{
			// Unlike MarkerDispatchRoute, the start tag is matched by scope too, not by the name
			// Math.
			return (message.Type == EntityType.CollectionStartTag || message.Type == EntityType.CollectionEndTag ) 
				&& _entityScopeContext.CurrentScope.Name == "Math";
		}

		protected sealed override void Handle(MifEntity message)
		{
			// Does not create the container itself; that is left to the AbstractMathRoute
			// subclasses.
			_activeRouteProvider.Process(message.Type, this);
		}

		protected override void RegisterRoutes()
		{
			// Registered in its own table together with the two routes that fill the container.
			this.AddRoute(this);
			this.AddRoute(_diContainer.Resolve<MathFullFormRoute>());
			this.AddRoute(_diContainer.Resolve<MathInnerEntitiesRoute>());
		}
	}
}
