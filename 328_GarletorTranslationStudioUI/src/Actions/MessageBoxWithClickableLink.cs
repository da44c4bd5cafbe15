/*
 * Shows a small fixed-size dialog with a message, a link that opens an address kept in the string
 * resources, and a single OK button.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.UI.Actions
{
	/// <summary>
	/// Tells the user that no edition of Passolo is installed, with a link to the page where it can be had.
	/// </summary>
	internal class MessageBoxWithClickableLink : Form
	{
		private readonly Label _message = new Label { Dock = DockStyle.Top, Height = 40, Padding = new Padding(8, 8, 8, 0) };
		private readonly LinkLabel _link = new LinkLabel { Dock = DockStyle.Top, Height = 28, Padding = new Padding(8, 0, 8, 0) };

		public MessageBoxWithClickableLink()
		{
			Text = StringResources.LaunchPassoloAction_Name;
			ClientSize = new Size(400, 110);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;

			_message.Text = StringResources.LaunchPassoloAction_NotInstalled;
			_link.Text = StringResources.LaunchPassoloAction_NotInstalledLink;
			_link.LinkClicked += (sender, e) =>
			{
				_link.LinkVisited = true;
				Process.Start(StringResources.LaunchPassoloAction_NotInstalledLinkAddress);
			};

			var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			// Places OK 8 pixels in from the bottom-right corner of the 400 by 110 client area,
			// and the anchor keeps it there.
			ok.Location = new Point(ClientSize.Width - ok.Width - 8, ClientSize.Height - ok.Height - 8);
			AcceptButton = ok;
			// Both Enter and Esc close the dialog with OK.
			CancelButton = ok;

			// Docking starts from the control added last, so _message takes the top edge and _link
			// sits just beneath it.
			Controls.Add(ok);
			Controls.Add(_link);
			Controls.Add(_message);
		}
	}
}
