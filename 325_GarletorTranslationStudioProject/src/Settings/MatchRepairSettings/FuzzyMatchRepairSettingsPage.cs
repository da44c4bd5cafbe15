/*
 * Edits three fuzzy match repair flags of the page's settings bundle using check boxes. GetControl
 * builds the controls once, reads the settings group and loads the check boxes from it. Save
 * writes the boxes back inside one edit, and ResetToDefaults resets the three settings and reloads
 * the boxes.
 */
using System.Windows.Forms;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.MatchRepairSettings
{
	/// <summary>
	/// Edits the fuzzy match repair settings of the page's settings bundle (a language pair's, or the project's for
	/// all pairs): whether batch tasks repair fuzzy matches and which sources the repair uses.
	/// </summary>
	public class FuzzyMatchRepairSettingsPage : AbstractProjectConfigurationSettingsPage
	{
		private FuzzyMatchRepairSettings _settings;
		private FlowLayoutPanel _control;
		private CheckBox _batchProcessingEnabled;
		private CheckBox _useMachineTranslation;
		private CheckBox _useTermbases;

		public override object GetControl()
		{
			// The panel is built on the first call only; later calls return the same panel until
			// Dispose clears it.
			if (_control == null)
			{
				_settings = SettingsBundle.GetSettingsGroup<FuzzyMatchRepairSettings>();
				_batchProcessingEnabled = new CheckBox { Text = StringResources.FuzzyMatchRepairSettings_BatchProcessingEnabled, AutoSize = true };
				_useMachineTranslation = new CheckBox { Text = StringResources.FuzzyMatchRepairSettings_UseMachineTranslation, AutoSize = true };
				_useTermbases = new CheckBox { Text = StringResources.FuzzyMatchRepairSettings_UseTermbases, AutoSize = true };
				_control = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, Dock = DockStyle.Fill };
				_control.Controls.AddRange(new Control[] { _batchProcessingEnabled, _useMachineTranslation, _useTermbases });
				LoadValues();
			}
			return _control;
		}

		private void LoadValues()
		{
			_batchProcessingEnabled.Checked = _settings.BatchProcessingEnabled.Value;
			_useMachineTranslation.Checked = _settings.UseMachineTranslation.Value;
			_useTermbases.Checked = _settings.UseTermbases.Value;
		}

		public override bool HasDefaultSettings => true;

		/// <summary>
		/// Relies on _settings, which only GetControl loads.
		/// </summary>
		public override void ResetToDefaults()
		{
			_settings.BatchProcessingEnabled.Reset();
			_settings.UseMachineTranslation.Reset();
			_settings.UseTermbases.Reset();
			LoadValues();
		}

		public override void Save()
		{
			// If the page was never shown, nothing is written and the stored values stay as they
			// are.
			if (_control == null)
			{
				return;
			}
			// BeginEdit and EndEdit frame the three writes as one edit of the group.
			_settings.BeginEdit();
			_settings.BatchProcessingEnabled.Value = _batchProcessingEnabled.Checked;
			_settings.UseMachineTranslation.Value = _useMachineTranslation.Checked;
			_settings.UseTermbases.Value = _useTermbases.Checked;
			_settings.EndEdit();
		}

		public override void Dispose()
		{
			_control?.Dispose();
			// Clearing the field makes a later GetControl build new controls and read the bundle
			// again.
			_control = null;
		}
	}
}
