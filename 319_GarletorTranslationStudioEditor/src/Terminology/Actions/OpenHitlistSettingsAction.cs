/*
 * An action that opens the user settings dialog directly on the editor's hit-list settings page.
 * The dialog is owned by the studio's default owner window and disposed when it closes.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions
{
	internal class OpenHitlistSettingsAction : AbstractDynamicAction
	{
		private readonly ISettingsDialogFactory _settingsDialogFactory;
		private readonly IStudioWindow _studioWindow;

		/// <summary>
		/// The id "MultiTermHitListSettingsAction" is the same string that
		/// OpenHitlistSettingsActionInfo.Id reports for this action type.
		/// </summary>
		public OpenHitlistSettingsAction(ISettingsDialogFactory settingsDialogFactory, IStudioWindow studioWindow) : 
			base("MultiTermHitListSettingsAction", StringResources.MultiTermHitListSettings)
		{
			_settingsDialogFactory = settingsDialogFactory;
			_studioWindow = studioWindow;
			Style = ActionStyle.Button;
		}

		public override void Execute()
		{
			using (var settingsDialog = _settingsDialogFactory.CreateUserSettingsDialog())
			{
				// The category and page identifiers are passed as plain strings, so they must
				// match the names the settings dialog registers.
				settingsDialog.ActivateSettingsPage("Editor_SettingsPageCategory", "Editor_HitList_SettingsPage");
				settingsDialog.ShowDialog(_studioWindow.DefaultOwnerWindow);
			}
		}
	}
}
