/*
 * Notification link that opens the cloud's translation memory page in the user's browser; the
 * migration notifier attaches it to the success notice.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.WizardFinish.Commands
{
	public class OpenCloudTmsInLanguageCloudCommand : NotificationCommand
	{
		private readonly IProcessStarter _processStarter;
		private readonly ILanguageCloudUriHelper _uriHelper;

		public OpenCloudTmsInLanguageCloudCommand(ILanguageCloudUriHelper languageCloudUriHelper, IProcessStarter processStarter) : base(new NotificationCommandData
		{
			CommandText = StringResources.ViewTmsInLanguageCloudCommandTitle,
			CommandToolTip = StringResources.ViewTmsInLanguageCloudCommandTip
		})
		{
			_processStarter = processStarter;
			_uriHelper = languageCloudUriHelper;
		}

		/// <summary>
		/// The parameter is ignored; the address is the localized form of the memories page URL
		/// from the uri helper.
		/// </summary>
		public override void Execute(object parameter)
		{
			_processStarter.StartBrowser(_uriHelper.GetLocalizedWebpage(Constants.TranslationMemoriesUrl));
		}
	}
}
