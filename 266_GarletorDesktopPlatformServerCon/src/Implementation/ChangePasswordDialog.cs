/*
 * Shows a fixed-size dialog with three masked password boxes in a two-column label/box table above
 * an OK/Cancel panel. The caller sets Server, User and OldPassword before showing it, then reads
 * NewPassword after it returns OK. When the user closes with OK, the entries are checked, and an
 * error keeps the dialog open.
 */
using System;
using System.Windows.Forms;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation
{
	/// <summary>
	/// Asks a server's user for a new password: the current password, which must be the one kept for the
	/// user, then the new password twice. The dialog closes with OK only when they fit.
	/// </summary>
	internal class ChangePasswordDialog : Form
	{
		private readonly TextBox _oldPasswordTextBox = new TextBox { UseSystemPasswordChar = true, Dock = DockStyle.Fill, Name = "_oldPasswordTextBox" };
		private readonly TextBox _newPasswordTextBox = new TextBox { UseSystemPasswordChar = true, Dock = DockStyle.Fill, Name = "_newPasswordTextBox" };
		private readonly TextBox _confirmPasswordTextBox = new TextBox { UseSystemPasswordChar = true, Dock = DockStyle.Fill, Name = "_confirmPasswordTextBox" };

		public ChangePasswordDialog()
		{
			var tableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			AddRow(tableLayoutPanel, StringResources.ChangePasswordDialog_OldPassword, _oldPasswordTextBox);
			AddRow(tableLayoutPanel, StringResources.ChangePasswordDialog_NewPassword, _newPasswordTextBox);
			AddRow(tableLayoutPanel, StringResources.ChangePasswordDialog_ConfirmPassword, _confirmPasswordTextBox);

			var buttonPanel = new Garletor.Platform.UI.ButtonPanel
			{
				Buttons = Buttons.OKCancel,
				AcceptButton = Buttons.OK,
				CancelButton = Buttons.Cancel,
				Dock = DockStyle.Bottom,
				Height = 39,
			};

			Controls.Add(tableLayoutPanel);
			Controls.Add(buttonPanel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(420, 150);
		}

		public Uri Server { get; set; }

		public string User { get; set; }

		/// <summary>
		/// The password kept for the user, which the user must enter as the current one.
		/// </summary>
		public string OldPassword { get; set; }

		/// <summary>
		/// Read straight from the box, so it holds the entry only once the dialog has closed with
		/// OK.
		/// </summary>
		public string NewPassword => _newPasswordTextBox.Text;

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The title is set on load, so Server and User must be set before the dialog is shown;
			// the title's format gets User first and Server second.
			Text = string.Format(StringResources.ChangePasswordDialog_Title, User, Server);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Only an OK close is checked; Cancel or the close box always closes it.
			if (DialogResult == DialogResult.OK)
			{
				var errorMessage = Validate(_oldPasswordTextBox.Text, _newPasswordTextBox.Text, _confirmPasswordTextBox.Text);
				if (errorMessage != null)
				{
					MessageBox.Show(this, errorMessage, Text, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					// Cancelling the close keeps the dialog and what was typed, so the user can
					// correct it.
					e.Cancel = true;
				}
			}
			base.OnFormClosing(e);
		}

		/// <summary>
		/// What is wrong with the passwords entered, or null when they fit.
		/// </summary>
		private string Validate(string oldPassword, string newPassword, string confirmPassword)
		{
			// A null kept password counts as empty, so an empty entry passes then; the comparison
			// is ordinal, so "Abc" does not match "abc".
			if (oldPassword != (OldPassword ?? string.Empty))
			{
				return StringResources.ChangePasswordDialog_WrongOldPassword;
			}
			if (string.IsNullOrEmpty(newPassword))
			{
				return StringResources.CredentialControl_SpecifyPassword;
			}
			// Checks run in order (current password, non-empty new one, matching confirmation),
			// and only the first failure's message is returned.
			return newPassword == confirmPassword ? null : StringResources.ChangePasswordDialog_PasswordsDiffer;
		}

		private static void AddRow(TableLayoutPanel tableLayoutPanel, string labelText, Control control)
		{
			// RowCount is the next free row before it is incremented, so the three rows land at 0,
			// 1 and 2.
			tableLayoutPanel.Controls.Add(new Label { Text = labelText, AutoSize = true, Anchor = AnchorStyles.Left }, 0, tableLayoutPanel.RowCount);
			tableLayoutPanel.Controls.Add(control, 1, tableLayoutPanel.RowCount);
			tableLayoutPanel.RowCount++;
		}
	}
}
