/*
 * Routes the entities of a Marker collection. The start tag creates a Marker, adds it to the
 * paragraph line being built and makes it the marker in progress; the end tag clears it. Between
 * the two, MarkerInnerEntitiesRoute fills in the marker through the shared MarkerParsingContext.
 * After each start or end tag, ActiveRoutesConfigurationProvider is given the tag type and this
 * route.
 */
#region Using Directives
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ParaLine;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
#endregion

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Markers
{
	internal class MarkerDispatchRoute : DispatchRoute<MifEntity>
	{
		private readonly IComponentContext _diContainer;
		private readonly EntityScopeContext _entityScopeContext;
		private readonly ParaLineCreationContext _paraLineCreationContext;
		private readonly MarkerParsingContext _markerParsingContext;
		private readonly ActiveRoutesConfigurationProvider _activeRoutesConfigurationProvider;

		public MarkerDispatchRoute(IComponentContext diContainer)
			: base(diContainer)
		{
			_diContainer = diContainer;
			_entityScopeContext = diContainer.Resolve<EntityScopeContext>();
			_paraLineCreationContext = diContainer.Resolve<ParaLineCreationContext>();
			_markerParsingContext = diContainer.Resolve<MarkerParsingContext>();
			_activeRoutesConfigurationProvider = diContainer.Resolve<ActiveRoutesConfigurationProvider>();
		}

		protected override bool CanHandle(MifEntity message)
		{
			var isMarkerStartTag = message.Type == EntityType.CollectionStartTag && message.Name == "Marker";
			// The end tag is matched by the current scope's name, not by the message's name.
			var isMarkerEndTag = message.Type == EntityType.CollectionEndTag && _entityScopeContext.CurrentScope.Name == "Marker";
			return isMarkerStartTag || isMarkerEndTag;
		}

		protected override void Handle(MifEntity message)
		{
			if (message.Type == EntityType.CollectionStartTag)
			{
				var marker = new Marker
				{
					Location = message.Location
				};
				_markerParsingContext.MarkerInProgress = marker;
				// Precondition: a paragraph line must be in progress; the marker joins its
				// contents in document order, before its fields are filled in.
				_paraLineCreationContext.ParaLineInProgress.Contents.Add(marker);
			}
			else
			{
				// Cleared so leaf tags after the marker closes are not written into it.
				_markerParsingContext.MarkerInProgress = null;
			}

			_activeRoutesConfigurationProvider.Process(message.Type, this);
		}

		protected override void RegisterRoutes()
		{
			// The dispatch table includes this route itself as well as the leaf-tag route.
			this.AddRoute(this);
			this.AddRoute(_diContainer.Resolve<MarkerInnerEntitiesRoute>());
		}
	}
}
