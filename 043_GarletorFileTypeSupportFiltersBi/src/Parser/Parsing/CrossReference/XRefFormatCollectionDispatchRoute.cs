/*
 * Gates the XRefFormats collection. When the current scope is XRefFormats and the
 * ProcessCrossRefFormat setting is on, its start and end tags go to the active-routes provider
 * together with this dispatcher. That dispatcher's routes include XrefFormatDispatchRoute for the
 * individual formats. With the setting off, this route declines every entity.
 */
using System;
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.CrossReference
{
	internal class XRefFormatCollectionDispatchRoute : DispatchRoute<MifEntity>
	{
		//  Fields --------------------------------------------------------------

		private readonly ActiveRoutesConfigurationProvider _activeRoutesProvider;
		private readonly IComponentContext _diContainer;
		private readonly FrameMakerSettingsContext _frameMakerSettingsContext;
		private readonly EntityScopeContext _entityScopeContext;


		//  Constructors --------------------------------------------------------

		public XRefFormatCollectionDispatchRoute(IComponentContext diContainer, EntityScopeContext entityScopeContext, ActiveRoutesConfigurationProvider activeRoutesProvider, FrameMakerSettingsContext frameMakerSettingsContext)
			: base(diContainer)
		{
			_entityScopeContext = entityScopeContext;
			_activeRoutesProvider = activeRoutesProvider;
			_frameMakerSettingsContext = frameMakerSettingsContext;
			_diContainer = diContainer;
		}


		//  Methods -------------------------------------------------------------

		protected override bool CanHandle(MifEntity message)
		{
			// All three conditions must hold. The collection is identified by the current scope
			// name, not by the message name, so start and end tags are matched the same way.
			return _entityScopeContext.CurrentScope.Name == "XRefFormats" &&
				   (message.Type == EntityType.CollectionStartTag || message.Type == EntityType.CollectionEndTag) &&
				   _frameMakerSettingsContext.CommonSettings.ProcessCrossRefFormat;
		}

		protected override void Handle(MifEntity message)
		{
			_activeRoutesProvider.Process(message.Type, this);
		}

		protected override void RegisterRoutes()
		{
			this.AddRoute(this);
			this.AddRoute(_diContainer.Resolve<XrefFormatDispatchRoute>());
		}
	}
}
