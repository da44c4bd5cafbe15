/*
 * Code-behind for the WPF export step. It exposes the export file path, profile name and
 * description as plain text-box properties and validates them before the export runs, while Browse
 * fills the path box through a Windows Forms SaveFileDialog. ValidateInput checks, in order, that
 * the path is present and parseable, adds the profile extension, and requires a file name. It then
 * requires a profile name that no built-in profile uses, confirms overwriting, and finally proves
 * the file can be created.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.UI.UserProfile.WPF
{
    /// <summary>
    /// Interaction logic for ExportWizardPageView.xaml
    /// </summary>
    public partial class ExportWizardPageView : System.Windows.Controls.UserControl, IWizardControl
    {
        #region Constructor & Initialization

        public ExportWizardPageView()
        {
            InitializeComponent();
        }

        #endregion

        #region Public properties

        public string ExportFilePath
        {
            get { return ExportFilePathTextBox.Text; }
            set { ExportFilePathTextBox.Text = value; }
        }

        public string UserProfileName
        {
            get { return UserProfileNameTextBox.Text; }
            set { UserProfileNameTextBox.Text = value; }
        }
        
        public string UserProfileDescription
        {
            get { return DescriptionTextBox.Text; }
            set { DescriptionTextBox.Text = value; }
        }

        #endregion

        #region Private methods

        private void BrowseButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Cancel leaves the path text unchanged. On OK the chosen name replaces it, with the
            // default extension added by the dialog when the user typed none.
            using (var fileDialog = new SaveFileDialog())
            {
                fileDialog.Filter = StringResources.UserSettingsFileFilter;
                fileDialog.CheckFileExists = false;
                fileDialog.AddExtension = true;
                fileDialog.DefaultExt = "sdlprofile";
                fileDialog.OverwritePrompt = true;
                fileDialog.SupportMultiDottedExtensions = true;

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    ExportFilePathTextBox.Text = fileDialog.FileName;
                }
            }
        }
        
        #endregion
        
        #region IWizardControl Members

        public bool ValidateInput()
        {
            string exportFilepath = ExportFilePath;
            // A null or empty path is rejected first, since every later step works on the path.
            if (string.IsNullOrEmpty(exportFilepath))
            {
                GlobalServices.MessageService.ShowError(StringResources.UserProfilesWizard_ExportPage_NoExportFilePath);
                return false;
            }
            
            try
            {
                // Exceptions from FileInfo construction or Refresh, for example for illegal
                // characters or an over-long path, become an invalid-path error.
                var fileInfo = new FileInfo(exportFilepath);
                fileInfo.Refresh();
            }
            catch (Exception)
            {
                GlobalServices.MessageService.ShowError(StringResources.UserProfilesWizard_ExportPage_InvalidExportFilePath);
                return false;
            }

            // The result is written back to the text box, and every following check uses this
            // normalized path.
            ExportFilePath = FileUtil.GetFileNameWithExtension(ExportFilePath, "sdlprofile", "*.sdlprofile");
            
            // Rejects a path that has no file name part left, such as one naming only a folder.
            if (string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(ExportFilePath)))
            {
                GlobalServices.MessageService.ShowError(StringResources.UserProfilesWizard_ExportPage_InvalidExportFilePath);
                return false;
            }

            if (string.IsNullOrEmpty(UserProfileName))
            {
                GlobalServices.MessageService.ShowError(StringResources.UserProfilesWizard_ExportPage_NoName);
                return false;
            }

            // A non-null lookup means the name matches a built-in profile, which is refused.
            if (GlobalServices.UserSettingsService.BuiltinUserProfiles[UserProfileName] != null)
            {
                GlobalServices.MessageService.ShowError(StringResources.UserProfilesWizard_ExportPage_BuiltinName);
                return false;
            }
            
            // No keeps the user on the page; Yes lets the following File.Create replace the
            // existing file.
            if (File.Exists(ExportFilePath) && GlobalServices.MessageService.AskYesNoQuestion(string.Format(CultureInfo.CurrentCulture, StringResources.UserProfilesWizard_ExportPage_ExportFileAlreadyExists, ExportFilePath)) == DialogResult.No)
            {
                return false;
            }
            
            try
            {
                //Just to test we have the necessary rights to create the file
                var fs = File.Create(ExportFilePath);
                // File.Create truncates an existing file to zero length, which is why this test
                // runs only after the overwrite question. The handle is closed at once so the
                // later export can open the file.
                fs.Close();
            }
            catch (Exception ex)
            {
                // The caught exception is passed to the error dialog together with the message.
                GlobalServices.MessageService.ShowError(ex, StringResources.UserProfilesWizard_ExportPage_InvalidExportFilePath);
                return false;
            }
            
            return true;
        }
        
        /// <summary>
        /// The view holds no resources of its own, so disposal does nothing.
        /// </summary>
        public void Dispose() { }

        #endregion
    }
}
