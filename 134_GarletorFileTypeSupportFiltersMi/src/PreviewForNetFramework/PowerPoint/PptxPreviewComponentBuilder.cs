/*
 * Builds .pptx preview components by name and adds an interactive PowerPoint preview to the
 * default builder. The constructor creates a single OfficeInteropLoader and
 * PowerPointInteropFacade, wiring the facade to a SlideContentNavigator over the base class's
 * slide content location processor. Every navigable controller built afterwards shares those two
 * objects.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.Helpers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.PowerPoint.Html;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.PowerPoint.SlideContentLocation;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.PowerPoint
{
	internal class PptxPreviewComponentBuilder : PptxPreviewDefaultComponentBuilder
	{
		private readonly OfficeInteropLoader _officeInteropLoader;
		private readonly PowerPointInteropFacade _powerPointInteropFacade;

		public PptxPreviewComponentBuilder(Func<IFileTypeManager> fileTypeManagerFactory, Func<Container, IFileGenerator> fileGeneratorFactory) : base(fileTypeManagerFactory, fileGeneratorFactory)
		{
			_officeInteropLoader = new OfficeInteropLoader();
			
			var slideContentNavigator = new SlideContentNavigator(_slideContentLocationProcessor);
			_powerPointInteropFacade = new PowerPointInteropFacade(_officeInteropLoader, slideContentNavigator);
		}

		public IAbstractPreviewControl BuildPreviewControl(string name)
		{
			// Maps a known control name to a new controller instance; any other name, including
			// null, falls through to return null.
			switch (name)
			{
				case "PreviewControl_TargetRealtimePowerPointNavigableBrowser":
					return new PptxNavigablePreviewController(_officeInteropLoader, _powerPointInteropFacade);
				case "PreviewControl_HtmlSinglePreview":
					return new PptxInternalHtmlPreviewController();
				case "PreviewControl_HtmlSideBySidePreview":
					return new PptxSideBySideHtmlPreviewController();
			}

			return null;
		}

		public override IAbstractPreviewApplication BuildPreviewApplication(string name)
		{
			// Only the external preview name produces an application: an
			// MsOfficeExternalPreviewApplication with an empty ApplicationPath and the DdeSwitch
			// shown. Any other name returns null.
			if (name == "PreviewApplication_ExternalPreview")
			{
				var previewApplication = new MsOfficeExternalPreviewApplication {ApplicationPath = string.Empty, DdeSwitch = "/x"};
				return previewApplication;
			}
			return null;
		}
	}
}
