using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Editor.Server
{
	/// <summary>
	/// Asks, before a server project's files open in the editor, whether to check them out (to edit them) or to open
	/// them to view without checking them out, and whether to get their latest version from the server first. A
	/// warning says why checking out is not offered: the server not reached, the sign-in refused or not made, the files
	/// checked out to other users, or no permission to check them out.
	/// </summary>
	internal class CheckoutFilesDialog : Form
	{
		private readonly Label _descriptionLabel;
		private readonly Label _checkoutDescriptionLabel;
		private readonly Label _viewDescriptionLabel;
		private readonly Label _warningLabel;

		public CheckoutFilesDialog()
		{
			Text = StringResources.DocumentCheckOutInfoPanel_CheckOutRequired_Title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(460, 260);

			_descriptionLabel = new Label { Location = new Point(12, 12), Size = new Size(436, 32) };
			CheckoutRadioButton = new RadioButton { Location = new Point(12, 50), AutoSize = true };
			_checkoutDescriptionLabel = new Label { Location = new Point(30, 72), Size = new Size(418, 30) };
			ViewRadioButton = new RadioButton { Location = new Point(12, 106), AutoSize = true };
			_viewDescriptionLabel = new Label { Location = new Point(30, 128), Size = new Size(418, 30) };
			GetLatestCheckBox = new CheckBox { Location = new Point(12, 162), AutoSize = true };
			_warningLabel = new Label { Location = new Point(12, 188), Size = new Size(436, 32), ForeColor = Color.DarkRed };
			var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(292, 228), Size = new Size(75, 23) };
			var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(373, 228), Size = new Size(75, 23) };
			AcceptButton = okButton;
			CancelButton = cancelButton;
			Controls.AddRange(new Control[]
			{
				_descriptionLabel, CheckoutRadioButton, _checkoutDescriptionLabel, ViewRadioButton, _viewDescriptionLabel,
				GetLatestCheckBox, _warningLabel, okButton, cancelButton
			});
		}

		public RadioButton CheckoutRadioButton { get; }

		public RadioButton ViewRadioButton { get; }

		public CheckBox GetLatestCheckBox { get; }

		/// <summary>The reason checking out is not offered, or empty.</summary>
		public string Warning => _warningLabel.Text;

		/// <summary>Whether the user chose to check the files out.</summary>
		public bool ShouldCheckoutFiles => CheckoutRadioButton.Enabled && CheckoutRadioButton.Checked;

		/// <summary>Whether the user chose to get the files' latest version from the server.</summary>
		public bool ShouldGetLatestVersion => GetLatestCheckBox.Enabled && GetLatestCheckBox.Checked;

		/// <summary>
		/// Shows the files' choices: checking out is offered when the user is signed in, the server was reached, the user
		/// may check them out (<paramref name="checkmarkAllowed"/>) and some file is checked out to no one; getting the
		/// latest version when the server was reached.
		/// </summary>
		public void SetFiles(List<ITranslatableFile> files, LogonStatus logonStatus, bool serverOffline, bool checkmarkAllowed)
		{
			bool single = files.Count == 1;
			bool noneCheckedOut = files.All(f => !f.CheckedOut);
			int checkedOutToOthers = files.Count(f => f.CheckedOutToAnotherUser);
			bool signedIn = logonStatus == LogonStatus.LogonSuccessful;

			_descriptionLabel.Text = single ? StringResources.CheckoutFilesDialog_Description_SingleFile : StringResources.CheckoutFilesDialog_Description_MultipleFiles;
			CheckoutRadioButton.Text = single ? StringResources.CheckoutFilesDialog_CheckoutRadioButton_SingleFile : StringResources.CheckoutFilesDialog_CheckoutRadioButton_MultipleFiles;
			_checkoutDescriptionLabel.Text = single ? StringResources.CheckoutFilesDialog_CheckoutRadioButton_Description_SingleFile : StringResources.CheckoutFilesDialog_CheckoutRadioButton_Description_MultipleFiles;
			ViewRadioButton.Text = noneCheckedOut
				? (single ? StringResources.CheckoutFilesDialog_ViewRadioButton_NotCheckedOut_SingleFile : StringResources.CheckoutFilesDialog_ViewRadioButton_NotCheckedOut_MultipleFiles)
				: (single ? StringResources.CheckoutFilesDialog_ViewRadioButton_SingleFile : StringResources.CheckoutFilesDialog_ViewRadioButton_MultipleFiles);
			_viewDescriptionLabel.Text = single ? StringResources.CheckoutFilesDialog_ViewRadioButton_Description_SingleFile : StringResources.CheckoutFilesDialog_ViewRadioButton_Description_MultipleFiles;
			GetLatestCheckBox.Text = single ? StringResources.CheckoutFilesDialog_GetLatest_SingleFile : StringResources.CheckoutFilesDialog_GetLatest_MultipleFiles;

			string warning = string.Empty;
			if (!signedIn)
			{
				if (logonStatus == LogonStatus.LogonDenied)
				{
					warning = single ? StringResources.CheckoutFilesDialog_LogonFailed_SingleFile_NotCheckedOut : StringResources.CheckoutFilesDialog_LogonFailed_MultipleFiles_NoneCheckedOut;
				}
				else if (logonStatus == LogonStatus.Offline)
				{
					warning = single ? StringResources.CheckoutFilesDialog_ServerConnectionError_SingleFile_NotCheckedOut : StringResources.CheckoutFilesDialog_ServerConnectionError_MultipleFiles_NoneCheckedOut;
				}
				else
				{
					warning = single ? StringResources.CheckoutFilesDialog_NotLoggedOn_SingleFile_NotCheckedOut : StringResources.CheckoutFilesDialog_NotLoggedOn_MultipleFiles_NoneCheckedOut;
				}
			}
			else if (serverOffline)
			{
				warning = single ? StringResources.CheckoutFilesDialog_ServerConnectionError_SingleFile_NotCheckedOut : StringResources.CheckoutFilesDialog_ServerConnectionError_MultipleFiles_NoneCheckedOut;
			}
			else if (checkedOutToOthers > 0)
			{
				warning = single
					? StringResources.CheckoutFilesDialog_OtherUsersCheckedOutWarning_SingleFile
					: checkedOutToOthers == files.Count
						? StringResources.CheckoutFilesDialog_OtherUsersCheckedOutWarning_All_MultipleFiles
						: StringResources.CheckoutFilesDialog_OtherUsersCheckedOutWarning_Some_MultipleFiles;
			}
			else if (!checkmarkAllowed)
			{
				warning = single ? StringResources.CheckoutFilesDialog_NoCheckoutPermissionWarning_SingleFile : StringResources.CheckoutFilesDialog_NoCheckoutPermissionWarning_MultipleFiles;
			}
			_warningLabel.Text = warning;

			CheckoutRadioButton.Enabled = signedIn && !serverOffline && checkmarkAllowed && files.Any(f => !f.CheckedOut);
			CheckoutRadioButton.Checked = CheckoutRadioButton.Enabled;
			ViewRadioButton.Checked = !CheckoutRadioButton.Enabled;
			GetLatestCheckBox.Enabled = signedIn && !serverOffline;
			GetLatestCheckBox.Checked = GetLatestCheckBox.Enabled;
		}
	}
}
