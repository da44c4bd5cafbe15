/*
 * Dispatches the PDFDocInfo collection when file-info processing is enabled. Its start tag gives
 * the document a fresh PdfDocInfo before forwarding, so the inner-entities route registered here
 * fills a new object. Its end tag is forwarded in the same way. This route resolves its
 * dependencies from the container inside the constructor instead of taking them as constructor
 * parameters.
 */
using System;
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.DocumentProperties
{
	internal class PdfDocInfoDispatchRoute : DispatchRoute<MifEntity>
	{
		//  Fields --------------------------------------------------------------

		private readonly ActiveRoutesConfigurationProvider _activeRouteProvider;
		private readonly IComponentContext _diContainer;
		private readonly EntityScopeContext _scopeContext;
		private readonly FrameMakerSettingsContext _frameMakerSettingsContext;
		private readonly MifObjectModelContext _mifObjectModelContext;


		//  Constructors --------------------------------------------------------

		public PdfDocInfoDispatchRoute(IComponentContext diContainer)
			: base(diContainer)
		{
			_diContainer = diContainer;
			_scopeContext = diContainer.Resolve<EntityScopeContext>();
			_activeRouteProvider = diContainer.Resolve<ActiveRoutesConfigurationProvider>();
			_frameMakerSettingsContext = diContainer.Resolve<FrameMakerSettingsContext>();
			_mifObjectModelContext = diContainer.Resolve<MifObjectModelContext>();
		}


		//  Methods -------------------------------------------------------------

		protected override bool CanHandle(MifEntity message)
		{
			// Return false if ProcessFileInfo isn't true
			var canHandle = _frameMakerSettingsContext.CommonSettings.ProcessFileInfo;
			// The setting is checked first. With ProcessFileInfo off, the collection is never
			// claimed, no PdfDocInfo is created and the scope is not consulted.
			if (!canHandle) return false;
			return (message.Type == EntityType.CollectionStartTag ||
			        message.Type == EntityType.CollectionEndTag) &&
					_scopeContext.CurrentScope.Name == "PDFDocInfo";
		}

		protected override void Handle(MifEntity message)
		{
			if (message.Type == EntityType.CollectionStartTag)
				_mifObjectModelContext.Document.PdfDocInfo = new PdfDocInfo();
			_activeRouteProvider.Process(message.Type, this);
		}

		protected override void RegisterRoutes()
		{
			this.AddRoute(this);
			this.AddRoute(_diContainer.Resolve<PdfDocInfoInnerEntitiesRoute>());
		}
	}
}
