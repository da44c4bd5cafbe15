/*
 * Notification command that shows the user settings dialog modally over the studio window's
 * default owner window; the window and the dialog factory are supplied when the command is built.
 */
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.Desktop.Platform.Implementation.Services.Updater
{
	/// <summary>
	/// Opens the options, where the update settings are.
	/// </summary>
	internal class ShowUpdateOptionsCommand : NotificationCommand
	{
		private readonly IStudioWindow _window;
		private readonly ISettingsDialogFactory _settingsDialogFactory;

		public ShowUpdateOptionsCommand(IStudioWindow window, ISettingsDialogFactory settingsDialogFactory)
		{
			_window = window;
			_settingsDialogFactory = settingsDialogFactory;
		}

		public override void Execute(object parameter)
		{
			// A new dialog is created each time the command runs.
			_settingsDialogFactory.CreateUserSettingsDialog().ShowDialog(_window.DefaultOwnerWindow);
		}
	}
}
