/*
 * Edits a GenericVerifierSettings object through check boxes and severity drop-downs. The
 * interface setter stores the object and copies its values into the controls through
 * UpdateControl, and UpdateSettings copies them back. Each drop-down holds the same Severity
 * items, and GetSeverityFromSettings turns a stored level into an index in that list.
 * CheckedChanged handlers switch drop-downs on or off to follow their check boxes.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier.WinUI
{
	public partial class Settings : UserControl, Framework.Core.Settings.IFileTypeSettingsAware<GenericVerifierSettings>
	{
		/// <summary>
		/// Null until the interface setter runs, and both UpdateSettings and UpdateControl
		/// dereference it, so neither may run before settings are assigned.
		/// </summary>
		private GenericVerifierSettings _settings;

		public Settings()
		{
			InitializeComponent();

			// Every combo gets the same three items in the same order, so one index from
			// GetSeverityFromSettings fits all five.
			LoadCMBItems(cmb_Added);
			LoadCMBItems(cmb_Deleted);
			LoadCMBItems(cmb_Ghost);
			LoadCMBItems(cmb_Order);
			LoadCMBItems(cmb_Space);
		}

		/// <summary>
		/// Copies control state into _settings, the reverse of UpdateControl; SettingsPage calls it
		/// from Save.
		/// </summary>
		internal void UpdateSettings()
		{
			_settings.VerificationEnabled = cb_Enable.Checked;

			// With no selection, SelectedItem is null and reading ErrorLevel throws, so
			// UpdateControl must have chosen an index first.
			_settings.AddedTagsErrorLevel = ((Severity)cmb_Added.SelectedItem).ErrorLevel;
			_settings.DeletedTagsErrorLevel = ((Severity)cmb_Deleted.SelectedItem).ErrorLevel;
			_settings.TagOrderChangedErrorLevel = ((Severity)cmb_Order.SelectedItem).ErrorLevel;
			_settings.GhostTagErrorLevel = ((Severity)cmb_Ghost.SelectedItem).ErrorLevel;
			_settings.SpaceAroundTagsErrorLevel = ((Severity)cmb_Space.SelectedItem).ErrorLevel;

			_settings.CheckForAddedTags = cb_TagsAdded.Checked;
			_settings.CheckForDeletedTags = cb_TagsDeleted.Checked;
			_settings.CheckForTagOrderChange = cb_Order.Checked;
			_settings.ReportGhostTags = cb_Ghost.Checked;
			_settings.CheckSpaceAroundTags = cb_Space.Checked;

			_settings.IgnoreFormattingTags = cb_IgnoreFormatting.Checked;
			_settings.IgnoreLockedSegments = cb_IgnoreLockedContent.Checked;
			_settings.TreatNonBreakingSpaceAsSpace = cb_IgnoreHardspaceDiff.Checked;
		}

		/// <summary>
		/// Switches all five drop-downs and the eight other check boxes on or off together with the
		/// master box.
		/// </summary>
		private void cb_Enable_CheckedChanged(object sender, EventArgs e)
		{
			if (cb_Enable.Checked)
			{
				cmb_Added.Enabled = true;
				cmb_Deleted.Enabled = true;
				cmb_Ghost.Enabled = true;
				cmb_Order.Enabled = true;
				cmb_Space.Enabled = true;

				cb_Ghost.Enabled = true;
				cb_Order.Enabled = true;
				cb_Space.Enabled = true;
				cb_TagsAdded.Enabled = true;
				cb_TagsDeleted.Enabled = true;
				cb_IgnoreFormatting.Enabled = true;
				cb_IgnoreLockedContent.Enabled = true;
				cb_IgnoreHardspaceDiff.Enabled = true;
			}
			else
			{
				cmb_Added.Enabled = false;
				cmb_Deleted.Enabled = false;
				cmb_Ghost.Enabled = false;
				cmb_Order.Enabled = false;
				cmb_Space.Enabled = false;

				cb_Ghost.Enabled = false;
				cb_Order.Enabled = false;
				cb_Space.Enabled = false;
				cb_TagsAdded.Enabled = false;
				cb_TagsDeleted.Enabled = false;
				cb_IgnoreFormatting.Enabled = false;
				cb_IgnoreLockedContent.Enabled = false;
				cb_IgnoreHardspaceDiff.Enabled = false;
			}
		}

		/// <summary>
		/// Setting Checked raises CheckedChanged only when the value differs from the current
		/// state, so the drop-downs' Enabled states follow the loaded values. The designer starts
		/// every box checked except the hard-space one.
		/// </summary>
		internal void UpdateControl()
		{
			cb_Enable.Checked = _settings.VerificationEnabled;
			cb_TagsAdded.Checked = _settings.CheckForAddedTags;

			// Example: a stored Note maps to index 2, the Note item that LoadCMBItems adds third.
			cmb_Added.SelectedIndex = GetSeverityFromSettings(_settings.AddedTagsErrorLevel);

			cb_TagsDeleted.Checked = _settings.CheckForDeletedTags;
			cmb_Deleted.SelectedIndex = GetSeverityFromSettings(_settings.DeletedTagsErrorLevel);

			cb_Order.Checked = _settings.CheckForTagOrderChange;
			cmb_Order.SelectedIndex = GetSeverityFromSettings(_settings.TagOrderChangedErrorLevel);

			cb_Ghost.Checked = _settings.ReportGhostTags;
			cmb_Ghost.SelectedIndex = GetSeverityFromSettings(_settings.GhostTagErrorLevel);

			cb_Space.Checked = _settings.CheckSpaceAroundTags;
			cmb_Space.SelectedIndex = GetSeverityFromSettings(_settings.SpaceAroundTagsErrorLevel);

			cb_IgnoreFormatting.Checked = _settings.IgnoreFormattingTags;
			cb_IgnoreLockedContent.Checked = _settings.IgnoreLockedSegments;
			cb_IgnoreHardspaceDiff.Checked = _settings.TreatNonBreakingSpaceAsSpace;
		}

		/// <summary>
		/// Undefined and any unlisted level land on index 1 (Warning), so a later UpdateSettings
		/// stores Warning in their place.
		/// </summary>
		private int GetSeverityFromSettings(ErrorLevel errorLevel)
		{
			int selectedIndex = 1;
			switch (errorLevel)
			{
				case ErrorLevel.Error:
					selectedIndex = 0;
					break;
				case ErrorLevel.Note:
					selectedIndex = 2;
					break;
				case ErrorLevel.Undefined:
					selectedIndex = 1;
					break;
				case ErrorLevel.Warning:
				default:
					selectedIndex = 1;
					break;
			}
			return selectedIndex;
		}

		/// <summary>
		/// Indices 0, 1 and 2 must stay Error, Warning and Note to match GetSeverityFromSettings.
		/// No Undefined item is added.
		/// </summary>
		private void LoadCMBItems(ComboBox combo)
		{
			combo.Items.Add(new Severity(ErrorLevel.Error));
			combo.Items.Add(new Severity(ErrorLevel.Warning));
			combo.Items.Add(new Severity(ErrorLevel.Note));
		}

		private void cb_TagsAdded_CheckedChanged(object sender, EventArgs e)
		{
			cmb_Added.Enabled = cb_TagsAdded.Checked;
		}

		private void cb_TagsDeleted_CheckedChanged(object sender, EventArgs e)
		{
			cmb_Deleted.Enabled = cb_TagsDeleted.Checked;
		}

		private void cb_Order_CheckedChanged(object sender, EventArgs e)
		{
			cmb_Order.Enabled = cb_Order.Checked;
		}

		private void cb_Ghost_CheckedChanged(object sender, EventArgs e)
		{
			cmb_Ghost.Enabled = cb_Ghost.Checked;
		}

		private void cb_Space_CheckedChanged(object sender, EventArgs e)
		{
			cmb_Space.Enabled = cb_Space.Checked;
		}

		#region IFileTypeSettingsAware<GenericVerifierSettings> Members

		GenericVerifierSettings Framework.Core.Settings.IFileTypeSettingsAware<GenericVerifierSettings>.Settings
		{
			get 
			{
				return _settings;
			}
			set
			{
				// Stored before UpdateControl because that method reads _settings. Every
				// assignment refreshes the whole form.
				_settings = value;
				UpdateControl();
			}
		}

		#endregion
	}

	/// <summary>
	/// A ComboBox shows each item through ToString, which returns the resource label chosen for the
	/// level.
	/// </summary>
	public class Severity
	{
		public Severity(ErrorLevel level)
		{
			ErrorLevel = level;
			switch (level)
			{
				case ErrorLevel.Error:
					this.VisibleValue = Properties.Resources.Sev_Error;
					break;
				case ErrorLevel.Note:
					this.VisibleValue = Properties.Resources.Sev_Note;
					break;
				case ErrorLevel.Undefined:
					this.VisibleValue = Properties.Resources.Sev_Undefined;
					break;
				case ErrorLevel.Warning:
					this.VisibleValue = Properties.Resources.Sev_Warning;
					break;
				// Any other level leaves VisibleValue null.
				default:
					break;
			}
		}

		private string _VisibleValue;
		private ErrorLevel _ErrorLevel;

		public ErrorLevel ErrorLevel
		{
			get { return _ErrorLevel; }
			set { _ErrorLevel = value; }
		}

		public string VisibleValue
		{
			get { return _VisibleValue; }
			set { _VisibleValue = value; }
		}

		public override string ToString()
		{
			return VisibleValue;
		}
	}
}
