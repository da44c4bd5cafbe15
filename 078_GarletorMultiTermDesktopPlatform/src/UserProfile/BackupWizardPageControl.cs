/*
 * User control with a backup option, a path box and a browse button. UpdateEnabled enables the
 * path box and browse button only while backup is checked, and it runs at construction and on
 * every checked change. ValidateInput checks the path only when backup is chosen. It rejects empty
 * or malformed paths, applies the default extension, and asks before overwriting an existing file.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Implementation;
using Garletor.MultiTerm.Desktop.Platform.Properties;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.Common.UserProfile
{
    partial class BackupWizardPageControl : UserControl, IWizardControl
    {
        public BackupWizardPageControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the path controls' enabled state matches the radio
            // button's initial state.
            this.UpdateEnabled();
        }

        public bool ShouldCreateBackup
        {
            get
            {
                return this._backupRadioButton.Checked;
            }

            set
            {
                this._backupRadioButton.Checked = value;
            }
        }

        public string BackupFilePath
        {
            get
            {
                return this._backupFilePathTextBox.Text;
            }

            set
            {
                this._backupFilePathTextBox.Text = value;
            }
        }

        /// <summary>
        /// The chained assignment sets both controls to the same flag.
        /// </summary>
        void UpdateEnabled()
        {
            this._backupFilePathTextBox.Enabled =
                this._browseButton.Enabled =
                this._backupRadioButton.Checked;
        }

        /// <summary>
        /// Returns true at once when backup isn't chosen. Each error is shown as a message box
        /// owned by the containing form before returning false.
        /// </summary>
        public bool ValidateInput()
        {
            if (this._backupRadioButton.Checked)
            {
                string path = this.BackupFilePath;

                // Empty text is caught first so it gets its own message rather than the generic
                // invalid-path one.
                if (path.Length == 0)
                {
                    GlobalServices.MessageService.ShowError(this.FindForm(), StringResources.UserProfilesWizard_BackupPage_NoBackupFilePath);
                    return false;
                }

                try
                {
                    // Constructing and refreshing a FileInfo throws on malformed paths, such as
                    // ones with illegal characters. Any such exception is reported as an invalid
                    // path.
                    FileInfo fi = new FileInfo(path);
                    fi.Refresh();
                }
                catch (Exception)
                {
                    GlobalServices.MessageService.ShowError(this.FindForm(), StringResources.UserProfilesWizard_BackupPage_InvalidBackupFilePath);
                    return false;
                }

                // check for the default file extension
                this.BackupFilePath = FileUtil.GetFileNameWithExtension(
                    this.BackupFilePath,
                    "sdlprofile",
                    "*.sdlprofile");

                // The check uses the path after the extension step, so the question concerns the
                // file that would actually be written. Answering No keeps the user on the page.
                if (File.Exists(this.BackupFilePath) &&
                    GlobalServices.MessageService.AskYesNoQuestion(
                        this.FindForm(),
                        String.Format(
                            CultureInfo.CurrentCulture,
                            StringResources.UserProfilesWizard_BackupPage_BackupFileAlreadyExists,
                            this.BackupFilePath)) ==
                        DialogResult.No)
                {
                    return false;
                }
            }

            return true;
        }

        private void _browseButton_Click(object sender, EventArgs e)
        {
            // The name goes into the text box only on OK, and cancelling leaves the existing text.
            // AddExtension with DefaultExt appends the extension when the user typed none.
            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = StringResources.UserSettingsFileFilter;
                dialog.CheckFileExists = false;
                dialog.AddExtension = true;
                dialog.DefaultExt = "sdlprofile";
                dialog.OverwritePrompt = true;
                dialog.SupportMultiDottedExtensions = true;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this._backupFilePathTextBox.Text = dialog.FileName;
                }
            }
        }

        private void _backupRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateEnabled();
        }
    }
}
