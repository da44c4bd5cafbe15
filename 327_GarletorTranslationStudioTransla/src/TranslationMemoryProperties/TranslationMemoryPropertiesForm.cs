using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties
{
	/// <summary>
	/// The properties dialog of a memory: its setup pages in a settings control, OK (which saves them, and stays open
	/// while a page refuses) and Cancel.
	/// </summary>
	internal class TranslationMemoryPropertiesForm : Form
	{
		private readonly ISettingsControl _settingsControl;

		public TranslationMemoryPropertiesForm(ISettingsControl settingsControl, string title)
		{
			_settingsControl = settingsControl;
			Text = title;
			Width = 800;
			Height = 600;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			var okButton = new Button { Text = StringResources.EditActionForm_OK };
			var cancelButton = new Button { Text = StringResources.EditActionForm_Cancel, DialogResult = DialogResult.Cancel };
			okButton.Click += (sender, e) =>
			{
				if (_settingsControl.Save())
				{
					DialogResult = DialogResult.OK;
				}
			};
			cancelButton.Click += (sender, e) => _settingsControl.Cancel();
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
			buttons.Controls.Add(cancelButton);
			buttons.Controls.Add(okButton);
			settingsControl.Control.Dock = DockStyle.Fill;
			Controls.Add(settingsControl.Control);
			Controls.Add(buttons);
			CancelButton = cancelButton;
		}
	}
}
