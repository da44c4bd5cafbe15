/*
 * Runs the publish jobs as a wizard page, with job scheduling and display handled by the base
 * class. The constructor sets the page title, description and an icon looked up by the
 * PublishProject action name. It also gives the help topic id for this page.
 */
namespace Garletor.TranslationStudio.ProjectServerPlugin.PublishProjectWizard
{
	using Microsoft.Extensions.Logging;
	using Garletor.Desktop.Platform.Interfaces;
	using Garletor.Desktop.Platform.Services;
	using Garletor.Desktop.Platform.Wizard.Framework;
	using Garletor.Platform.Interfaces.Services;
	using Garletor.Platform.UI.Wizard.Framework;
	using System.Windows.Media;

	public class PublishProjectJobViewModel : AbstractWizardPageJobViewModel<IPublishProjectSharedWizardData>
	{
		public PublishProjectJobViewModel(IJobService jobService
			, IJobRequestFactory<IPublishProjectSharedWizardData> jobRequestFactory
			, IDisplayService displayService
			, IIconsProvider iconsProvider)
			: base(jobService, jobRequestFactory, displayService)
		{
			PageTitle = StringResources.PublishProjectWizard_ProcessingPage_Name;
			PageDescription = StringResources.PublishProjectWizard_ProcessingPage_Description;
			// The icon is looked up with nameof, so the key is the member name "PublishProject";
			// if the stored object is not a DrawingImage, as yields null.
			var icon = iconsProvider.ServerProjectActionsIcons[nameof(Api.Common.ActionNames.PublishProject)] as DrawingImage;
			Icon = icon;
			Icon = icon;
		}

		public override string HelpId => "Publish_Project_Publishing";
	}
}
