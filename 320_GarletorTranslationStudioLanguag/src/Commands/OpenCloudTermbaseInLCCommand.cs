/*
 * A notification command that opens the cloud's termbases page in the browser. Its button text and
 * tooltip are fixed in the base constructor from string resources.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.LanguageCloud.Commands
{
	/// <summary>
	/// Notification link that opens the cloud termbases page in the browser.
	/// </summary>
	public class OpenCloudTermbaseInLCCommand : NotificationCommand
	{
		private readonly ILanguageCloudUriHelper _uriHelper;
		private readonly IProcessStarter _processStarter;

		public OpenCloudTermbaseInLCCommand(ILanguageCloudUriHelper languageCloudUriHelper, IProcessStarter processStarter) : base(new NotificationCommandData
		{
			CommandText = StringResources.ViewTbsInLanguageCloudCommandTitle,
			CommandToolTip = StringResources.ViewTbsInLanguageCloudCommandTip
		})
		{
			_uriHelper = languageCloudUriHelper;
			_processStarter = processStarter;
		}

		public override void Execute(object parameter)
		{
			// The URI helper localizes the termbases path before the browser starts, and the
			// command parameter is ignored.
			_processStarter.StartBrowser(_uriHelper.GetLocalizedWebpage(Constants.TermbasesUrl));
		}
	}
}
