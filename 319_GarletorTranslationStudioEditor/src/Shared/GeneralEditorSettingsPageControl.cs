/*
 * Lays out five check boxes and a drop-down list in a top-down flow panel. Each setting is exposed
 * as a property that reads or writes its control directly, so the values are held nowhere else.
 * The page sets these properties when it builds the control and reads them back on save.
 */
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Shared
{
	/// <summary>
	/// The editor's general settings page control: what the editor shows (white space, file tags), what it does when a
	/// document opens (copy source to target) or when it starts again (the last editing session), the source's scrolling
	/// with the target and tag protection. It shows values; the page writes them back on save.
	/// </summary>
	public class GeneralEditorSettingsPageControl : UserControl
	{
		private readonly CheckBox _showWhitespaceCharactersCheckBox;
		private readonly CheckBox _hideFileTagsCheckBox;
		private readonly CheckBox _copySourceToTargetOnOpenCheckBox;
		private readonly CheckBox _autoScrollSourceCheckBox;
		private readonly CheckBox _enableTagProtectionCheckBox;
		private readonly ComboBox _restoreEditingSessionComboBox;

		public GeneralEditorSettingsPageControl()
		{
			// Wrapping is off and scrolling is on, so the options stay in a single column and
			// scroll when the page is too small.
			var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
			_showWhitespaceCharactersCheckBox = AddCheckBox(layout, "_showWhitespaceCharactersCheckBox", "Show white space characters");
			_hideFileTagsCheckBox = AddCheckBox(layout, "_hideFileTagsCheckBox", "Hide the file tags");
			_copySourceToTargetOnOpenCheckBox = AddCheckBox(layout, "_copySourceToTargetOnOpenCheckBox", "Copy source to target when a document opens");
			_autoScrollSourceCheckBox = AddCheckBox(layout, "_autoScrollSourceCheckBox", "Scroll the source with the target");
			_enableTagProtectionCheckBox = AddCheckBox(layout, "_enableTagProtectionCheckBox", "Protect tags from editing");
			layout.Controls.Add(new Label { Text = "When the editor starts:", AutoSize = true });
			// DropDownList forbids typed text, so the selection is always one of the listed values
			// or nothing.
			_restoreEditingSessionComboBox = new ComboBox { Name = "_restoreEditingSessionComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Width = 250 };
			// The enum values themselves are the items, which lets the property below cast
			// SelectedItem straight back; the list shows each value through its ToString.
			_restoreEditingSessionComboBox.Items.AddRange(new object[] { RestoreEditingSessionAction.None, RestoreEditingSessionAction.Restore, RestoreEditingSessionAction.Prompt, RestoreEditingSessionAction.ReopenAllFilesInLastOpenedProject });
			layout.Controls.Add(_restoreEditingSessionComboBox);
			Controls.Add(layout);
		}

		public bool ShowWhitespaceCharacters
		{
			get => _showWhitespaceCharactersCheckBox.Checked;
			set => _showWhitespaceCharactersCheckBox.Checked = value;
		}

		public bool HideFileTags
		{
			get => _hideFileTagsCheckBox.Checked;
			set => _hideFileTagsCheckBox.Checked = value;
		}

		public bool CopySourceToTargetOnOpen
		{
			get => _copySourceToTargetOnOpenCheckBox.Checked;
			set => _copySourceToTargetOnOpenCheckBox.Checked = value;
		}

		public bool AutoScrollSource
		{
			get => _autoScrollSourceCheckBox.Checked;
			set => _autoScrollSourceCheckBox.Checked = value;
		}

		public bool EnableTagProtection
		{
			get => _enableTagProtectionCheckBox.Checked;
			set => _enableTagProtectionCheckBox.Checked = value;
		}

		public RestoreEditingSessionAction RestoreEditingSessionAction
		{
			// When no item is selected, the getter falls back to Prompt; otherwise it unboxes the
			// selected enum value.
			get => (RestoreEditingSessionAction)(_restoreEditingSessionComboBox.SelectedItem ?? RestoreEditingSessionAction.Prompt);
			// Setting null clears the selection; a value that is not among the items leaves the
			// current selection unchanged.
			set => _restoreEditingSessionComboBox.SelectedItem = value;
		}

		/// <summary>
		/// The check box is added to the parent before it is returned, so callers only need to keep
		/// the reference. AutoSize lets the longer texts show in full.
		/// </summary>
		private static CheckBox AddCheckBox(Control parent, string name, string text)
		{
			var checkBox = new CheckBox { Name = name, Text = text, AutoSize = true };
			parent.Controls.Add(checkBox);
			return checkBox;
		}
	}
}
