/*
 * Dispatches the Document collection. Its start and end tags are forwarded to the active-routes
 * provider with this dispatcher, whose routes read document-level leaf entries and the nested PDF
 * document-information collection.
 */
using System;
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.DocumentProperties
{
	internal class DocumentDispatchRoute : DispatchRoute<MifEntity>
	{
		//  Fields --------------------------------------------------------------

		private readonly ActiveRoutesConfigurationProvider _activeRouteProvider;
		private readonly IComponentContext _diContainer;
		private readonly EntityScopeContext _scopeContext;


		//  Constructors --------------------------------------------------------

		public DocumentDispatchRoute(IComponentContext diContainer, EntityScopeContext scopeContext, ActiveRoutesConfigurationProvider activeRouteProvider)
			: base(diContainer)
		{
			_diContainer = diContainer;
			_scopeContext = scopeContext;
			_activeRouteProvider = activeRouteProvider;
		}


		//  Methods -------------------------------------------------------------

		protected override bool CanHandle(MifEntity message)
		{
			// Because && binds tighter than ||, a start tag matches by its own name, while an end
			// tag matches only when the current scope is Document.
			return message.Type == EntityType.CollectionStartTag && message.Name == "Document" ||
			       message.Type == EntityType.CollectionEndTag && _scopeContext.CurrentScope.Name == "Document";
		}

		protected override void Handle(MifEntity message)
		{
			_activeRouteProvider.Process(message.Type, this);
		}

		protected override void RegisterRoutes()
		{
			this.AddRoute(this);
			this.AddRoute(_diContainer.Resolve<DocumentInnerEntitiesRoute>());
			this.AddRoute(_diContainer.Resolve<PdfDocInfoDispatchRoute>());
		}
	}
}
