using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// Asks for a new name for a ribbon item, starting from its current name. The name typed is
	/// <see cref="Output"/> once the dialog closes with OK.
	/// </summary>
	internal class RenameItem : Form
	{
		private readonly TextBox _nameTextBox;

		public RenameItem(string text)
		{
			Text = StringResources.CustomizeRibbon_Title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(320, 76);

			_nameTextBox = new TextBox { Name = "_nameTextBox", Text = text, Location = new Point(12, 12), Width = 296 };
			var okButton = new Button { Name = "_okButton", Text = StringResources.ButtonPanel_OkButton, DialogResult = DialogResult.OK, Location = new Point(152, 42) };
			var cancelButton = new Button { Name = "_cancelButton", Text = StringResources.ButtonPanel_CancelButton, DialogResult = DialogResult.Cancel, Location = new Point(233, 42) };
			Controls.Add(_nameTextBox);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		public string Output => _nameTextBox.Text;
	}
}
