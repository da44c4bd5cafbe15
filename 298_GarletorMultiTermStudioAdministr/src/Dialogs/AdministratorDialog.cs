using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Administrator.Dialogs
{
	/// <summary>
	/// The administrator's dialogs: their controls one under another, OK and Cancel below. A dialog may keep OK from
	/// closing it by answering false to <see cref="Accept"/>.
	/// </summary>
	public class AdministratorDialog : Form
	{
		private readonly TableLayoutPanel _Content = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, Padding = new Padding(8), Name = "_Content" };

		public AdministratorDialog()
		{
			var okButton = new Button { Text = PluginResources.AdministratorDialog_OK, DialogResult = DialogResult.OK, Name = "_OkButton" };
			var cancelButton = new Button { Text = PluginResources.AdministratorDialog_Cancel, DialogResult = DialogResult.Cancel, Name = "_CancelButton" };
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new Padding(8, 4, 8, 8) };
			buttons.Controls.Add(cancelButton);
			buttons.Controls.Add(okButton);
			Controls.Add(_Content);
			Controls.Add(buttons);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(420, 360);
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
		}

		/// <summary>Adds a label and the control under it; a control that fills takes the space left.</summary>
		protected T Add<T>(string label, T control, bool fill = false) where T : Control
		{
			if (label != null)
			{
				_Content.Controls.Add(new Label { Text = label, AutoSize = true });
			}
			control.Dock = fill ? DockStyle.Fill : DockStyle.Top;
			if (fill)
			{
				control.Height = 120;
			}
			_Content.Controls.Add(control);
			return control;
		}

		/// <summary>Whether what was entered may be taken; OK leaves the dialog open otherwise.</summary>
		protected virtual bool Accept()
		{
			return true;
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (DialogResult == DialogResult.OK && !Accept())
			{
				e.Cancel = true;
			}
			base.OnFormClosing(e);
		}
	}
}
