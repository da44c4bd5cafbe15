/*
 * Options page for the start settings. GetControl loads the StartSettings group, opens an edit on
 * it and binds it to the control. AfterSave commits that edit and Cancel rolls it back, while Save
 * itself does nothing.
 */
using System.ComponentModel.Composition;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Settings;
using Garletor.Desktop.Platform.Settings;
using Garletor.TranslationStudio.UI.Start.Settings;

namespace Garletor.TranslationStudio.UI.Start.Settings
{
	public class StartSettingsPage : AbstractSettingsPage
	{
		private readonly IUserSettingsService _userSettingsService;

		private StartSettingsPageControl _control;
		private StartSettings _startSettings;

		/// <summary>
		/// The settings page reference creates its page without arguments.
		/// </summary>
		public StartSettingsPage() : this(GlobalServices.UserSettingsService)
		{
		}

		public StartSettingsPage(IUserSettingsService userSettingsService)
		{
			_userSettingsService = userSettingsService;
		}

		public override object GetControl()
		{
			if (_control == null)
			{
				_startSettings = _userSettingsService.UserSettings.GetSettingsGroup<StartSettings>();
				// The edit starts before the control gets the settings, so every change the
				// control makes can be committed or cancelled.
				_startSettings.BeginEdit();
				_control = new StartSettingsPageControl { StartSettings = _startSettings };
			}
			return _control;
		}

		public override void ResetToDefaults()
		{
			// ResetToDefaults, AfterSave and Cancel all depend on GetControl having run first,
			// because _control and _startSettings are set only there.
			_control.StartSettings.OptOutFromRssNotifications.Reset();
		}

		public override void Save()
		{
		}

		public override void AfterSave()
		{
			_startSettings.EndEdit();
		}

		public override void Cancel()
		{
			_startSettings.CancelEdit();
		}

		public override void Dispose()
		{
			if (_control != null)
			{
				// Clearing the field makes a later GetControl build a new control and start a new
				// edit.
				_control.Dispose();
				_control = null;
			}
		}
	}
}
