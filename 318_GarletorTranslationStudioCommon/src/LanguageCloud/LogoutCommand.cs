using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Platform.Interfaces.Threading;
using Garletor.BestMatchServiceStudioIntegration.Common;
using System;

namespace Garletor.TranslationStudio.Common.LanguageCloud
{
	/// <summary>
	/// Notification command that is only enabled while the cloud service reports a signed-in user.
	/// </summary>
	public class LogoutCommand:NotificationCommand
	{
		private readonly ILanguageCloudService _languageCloudService;
		private readonly IJoinableTaskFactory _joinableTaskFactory;


		public LogoutCommand(ILanguageCloudService languageCloudService, IJoinableTaskFactory joinableTaskFactory)
		{
			_languageCloudService = languageCloudService;
			_joinableTaskFactory = joinableTaskFactory;
		}

		/// <summary>
		/// Settable hook for callers to attach extra work; it runs once the user is signed out.
		/// </summary>
		public Action Cleanup { get; set; }

		/// <summary>
		/// Signs the user out of the cloud, then runs <see cref="Cleanup"/>.
		/// </summary>
		public override void Execute(object parameter)
		{
			_joinableTaskFactory.Run(async () => await _languageCloudService.LogoutAsync());
			Cleanup?.Invoke();
		}

		public override bool CanExecute(object parameter)
		{
			return _languageCloudService.IsLoggedIn();
		}
	}
}
