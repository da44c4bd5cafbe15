/*
 * Base action for editing hit-list settings. Execute opens a dialog on a copy of the current
 * settings; only on OK are the settings replaced and written to user settings. Subclasses choose
 * which window's hit list is edited by implementing HitListSettings. The action is enabled by a
 * termbase-connected condition tied to the studio window's service context.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.MultiTerm.Client.Terminology.UI;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Terminology.Actions.Conditions;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions
{
	/// <summary>
	/// Base class for hit list settings actions.
	/// </summary>
	internal abstract class AbstractHitlistSettings : AbstractEditorViewAction
	{
		#region Fields

		private readonly IUserSettingsService _userSettingsService;
        private readonly IHitListSettingDialogWrapperProvider _dialogWrapperProvider;

		#endregion

		#region Properties

		/// <summary>
		/// Subclasses map this to a specific hit list's Settings; both the getter and the setter
		/// are used during one update.
		/// </summary>
		public abstract IHitListSettings HitListSettings { get; set; }

		#endregion

		#region Constructors

		protected AbstractHitlistSettings(string id, string text,
			IEditorService editorService,
			IUserSettingsService userSettingService,
            IHitListSettingDialogWrapperProvider dialogWrapper,
		    IStudioWindow studioWindow) 
			: base(id, text, editorService)
		{
			_userSettingsService = userSettingService;
		    _dialogWrapperProvider = dialogWrapper;
			EnabledCondition = new TermbaseConnectedCondition {ServiceContext = studioWindow.ServiceContext};
		}

		#endregion

		#region Public methods

		public override void Execute()
		{
			using (var hlsDialog = _dialogWrapperProvider.CreateDialog())
			{
				// Editing a clone means Cancel leaves the live settings untouched.
				hlsDialog.Settings = HitListSettings.Clone();
				if (hlsDialog.ShowDialog() == DialogResult.OK)
				{
					UpdateSettings(hlsDialog.Settings);
				}
			}

		}

		#endregion

		#region Private methods

		/// <summary>
		/// Update the current settings with those from the hit list settings dialog.
		/// </summary>
		/// <param name="source">The edited settings.</param>
		private void UpdateSettings(IHitListSettings source)
		{
			// The group name is kept from the current settings and stamped onto the edited object,
			// so storing writes to the same settings group whatever the dialog's object carries.
			// The user settings are attached before StoreToUserSettings so the store has a target.
			var hlsName = HitListSettings.SettingsGroupName;

			HitListSettings = source;
			HitListSettings.SettingsGroupName = hlsName;
			HitListSettings.SetUserSettings(_userSettingsService.UserSettings);
			HitListSettings.StoreToUserSettings();
		}

		#endregion
	}
}
