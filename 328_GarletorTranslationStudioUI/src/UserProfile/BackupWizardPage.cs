/*
 * Lets the user choose, before the profile is changed or reset, whether the current settings are
 * first saved to a backup file and where that file goes. BackupWizardPage is the wizard-facing
 * side. It decides from the chosen action whether the page shows and whether Finish is allowed. It
 * copies ShouldCreateBackup and BackupFilePath from the shared wizard data into
 * BackupWizardPageControl when the page is entered forward, and copies them back only after the
 * control's ValidateInput succeeds. The control holds the radio buttons, path box and Browse
 * button, keeps the path inputs enabled only while backup is selected, and does all path checking
 * and prompting.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Desktop.Platform;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Implementation;

namespace Garletor.TranslationStudio.UI.UserProfile
{
    /// <summary>
    /// Wizard page for User Profile wizard used to backup current user settings.
    /// </summary>
    internal class BackupWizardPage : AbstractInternalWizardPage<IUserProfileWizardData>
    {
        #region Private members
        /// <summary>
        /// Created in OnInit, so GetControl, OnShow, OnNext and OnFinish all assume OnInit has
        /// already run; Dispose still copes with it being null.
        /// </summary>
        private BackupWizardPageControl _control;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public BackupWizardPage()
        {
        }
        
        /// <summary>
        /// An overriden non-abstract method invoked when the wizard page is initialized.
        /// </summary>
        /// <param name="site">the wizard page's site object</param>
        protected override void OnInit(IWizardPageSite<IUserProfileWizardData> site)
        {
            base.OnInit(site);
            _control = new BackupWizardPageControl();
        }
        
        #region IWizardPage implementation
        /// <summary>
        /// Returns the wizard page's control.
        /// </summary>
        /// <returns>the wizard page's control</returns>
        public override IWizardControl GetControl()
        {
            return _control;
        }
        #endregion
        
        #region IWizardControl implementation
        /// <summary>
        /// Is true if the wizard page is available (i.e. shown) dependent on current state.
        /// </summary>
        public override bool Available
        {
            get
            {
                // The page appears only for Change and Reset, the two actions that replace the
                // current settings; for Export the wizard skips it.
                return Site.Data.Action == UserProfileAction.Change || Site.Data.Action == UserProfileAction.Reset;
            }
            set
            {
                // Availability is derived from Site.Data.Action, so it cannot be assigned.
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Is true if the wizard page is required (i.e. should not be skipped) dependent on current state.
        /// </summary>
        public override bool Required
        {
            get
            {
                // Whenever the page is shown it cannot be skipped, so every Change or Reset passes
                // through the backup choice.
                return Available;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }
        
        /// <summary>
        /// Is true if finishing is allowed on the wizard page.
        /// </summary>
        public override bool CanFinish
        {
            get
            {
                // Finish is enabled only for Reset. With the page order set in UserProfileWizard,
                // the select-profile page still follows for Change, while Reset has no later page.
                return Site.Data.Action == UserProfileAction.Reset;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }
        #endregion
        
        #region IWizardEvents implementation
        /// <summary>
        /// Invoked when the wizard page is shown.
        /// </summary>
        /// <param name="first">True if it is the first time it has been shown</param>
        /// <param name="back">True if it is shown in a backward direction (i.e. OnBack was used)</param>
        public override void OnShow(bool first, bool back)
        {
            // Reloads from the wizard data only when arriving forward. When the user comes back
            // from a later page, the control keeps whatever it already holds.
            if (!back)
            {
                _control.ShouldCreateBackup = Site.Data.ShouldCreateBackup;
                _control.BackupFilePath = Site.Data.BackupFilePath;
            }
        }
        
        /// <summary>
        /// Invoked when the wizard page transitions to its successor.
        /// Allows stopping the transition.
        /// </summary>
        /// <returns>false stops the wizard from proceeding to the next wizard page;true otherwise</returns>
        public override bool OnNext()
        {
            // Validation may rewrite BackupFilePath by adding the extension and may ask about
            // overwriting, so the values are read from the control only after it returns true. On
            // false the wizard data stays unchanged and the wizard stays on this page.
            if (_control.ValidateInput())
            {
                Site.Data.ShouldCreateBackup = _control.ShouldCreateBackup;
                Site.Data.BackupFilePath = _control.BackupFilePath;
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Invoked when the wizard page performs a full wizard execution.
        /// Allows stopping the execution.
        /// </summary>
        /// <returns>false stops the wizard from executing</returns>
        public override bool OnFinish()
        {
            // Same commit as OnNext. It is needed because for Reset the user can finish from this
            // page without pressing Next.
            if (_control.ValidateInput())
            {
                Site.Data.ShouldCreateBackup = _control.ShouldCreateBackup;
                Site.Data.BackupFilePath = _control.BackupFilePath;
                return true;
            }
            
            return false;
        }
        #endregion
        
        /// <summary>
        /// Called to clean up resources.
        /// </summary>
        public override void Dispose()
        {
            if (_control != null)
            {
                _control.Dispose();
            }
        }
    }

    /// <summary>
    /// Wizard page for User Profile wizard used to backup current user settings.
    /// </summary>
    internal class BackupWizardPageControl : UserControl, IWizardControl
    {
        #region Constructor & Initialization

        public BackupWizardPageControl()
        {
            InitializeComponent();
            // Aligns the enabled state of the path box and Browse button with the backup radio
            // button as loaded from resources, since CheckedChanged fires only on later changes.
            UpdateEnabled();
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupWizardPageControl));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._backupRadioButton = new System.Windows.Forms.RadioButton();
            this._backupFilePathTextBox = new System.Windows.Forms.TextBox();
            this._browseButton = new System.Windows.Forms.Button();
            this._overwriteRadioButton = new System.Windows.Forms.RadioButton();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._backupRadioButton, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._backupFilePathTextBox, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._browseButton, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._overwriteRadioButton, 0, 2);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _backupRadioButton
            // 
            resources.ApplyResources(this._backupRadioButton, "_backupRadioButton");
            this._tableLayoutPanel.SetColumnSpan(this._backupRadioButton, 2);
            this._backupRadioButton.Name = "_backupRadioButton";
            this._backupRadioButton.TabStop = true;
            this._backupRadioButton.UseVisualStyleBackColor = true;
            this._backupRadioButton.CheckedChanged += new System.EventHandler(this._backupRadioButton_CheckedChanged);
            // 
            // _backupFilePathTextBox
            // 
            resources.ApplyResources(this._backupFilePathTextBox, "_backupFilePathTextBox");
            this._backupFilePathTextBox.Name = "_backupFilePathTextBox";
            // 
            // _browseButton
            // 
            resources.ApplyResources(this._browseButton, "_browseButton");
            this._browseButton.Name = "_browseButton";
            this._browseButton.UseVisualStyleBackColor = true;
            this._browseButton.Click += new System.EventHandler(this._browseButton_Click);
            // 
            // _overwriteRadioButton
            // 
            resources.ApplyResources(this._overwriteRadioButton, "_overwriteRadioButton");
            this._tableLayoutPanel.SetColumnSpan(this._overwriteRadioButton, 2);
            this._overwriteRadioButton.Name = "_overwriteRadioButton";
            this._overwriteRadioButton.TabStop = true;
            this._overwriteRadioButton.UseVisualStyleBackColor = true;
            // 
            // BackupWizardPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "BackupWizardPageControl";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Public properties

        public bool ShouldCreateBackup
        {
            // The value comes from the backup radio button alone; choosing the other radio button
            // in the same panel unchecks it, which reads as false.
            get => _backupRadioButton.Checked;
            set => _backupRadioButton.Checked = value;
        }
        
        public string BackupFilePath
        {
            get => _backupFilePathTextBox.Text;
            set => _backupFilePathTextBox.Text = value;
        }

        #endregion

        #region Private methods

        private void UpdateEnabled()
        {
            // Both path controls follow the radio button. For example, choosing the overwrite
            // option unchecks backup, which disables the text box and Browse so no path is edited
            // for a backup that will not be made.
            _backupFilePathTextBox.Enabled = _browseButton.Enabled = _backupRadioButton.Checked;
        }
        
        #endregion

        #region Public methods
        
        public bool ValidateInput()
        {
            // With no backup requested the path is irrelevant, so any text passes, even empty
            // text.
            if (!_backupRadioButton.Checked)
            {
                return true;
            }

            string backupFilepath = BackupFilePath;
            // An empty path is rejected with an error shown over the owning form.
            if (backupFilepath.Length == 0)
            {
                GlobalServices.MessageService.ShowError(FindForm(), StringResources.UserProfilesWizard_BackupPage_NoBackupFilePath);
                return false;
            }
            
            try
            {
                // FileInfo's constructor and Refresh throw for paths they cannot handle, such as
                // illegal characters or excessive length. Any such exception becomes an
                // invalid-path error instead of propagating.
                var fileInfo = new FileInfo(backupFilepath);
                fileInfo.Refresh();
            }
            catch (Exception)
            {
                GlobalServices.MessageService.ShowError(FindForm(), StringResources.UserProfilesWizard_BackupPage_InvalidBackupFilePath);
                return false;
            }

            // The normalized path is written back into the text box, so the user sees it and
            // OnNext or OnFinish copy this version rather than the typed one.
            BackupFilePath = FileUtil.GetFileNameWithExtension(BackupFilePath, "sdlprofile", "*.sdlprofile");
            
            // The question is asked only after normalization, so it names the file that would
            // actually be written. No keeps the user on the page; Yes accepts overwriting.
            if (File.Exists(BackupFilePath) && GlobalServices.MessageService.AskYesNoQuestion(FindForm(), string.Format(CultureInfo.CurrentCulture, StringResources.UserProfilesWizard_BackupPage_BackupFileAlreadyExists, BackupFilePath)) == DialogResult.No)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Event Handlers

        private void _browseButton_Click(object sender, EventArgs e)
        {
            // Cancelling leaves the current path text untouched. On OK the chosen file name
            // replaces it, with the default extension added by the dialog when the user typed
            // none.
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
                    _backupFilePathTextBox.Text = fileDialog.FileName;
                }
            }
        }

        private void _backupRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the path box and Browse button enabled exactly while backup is selected.
            UpdateEnabled();
        }

        #endregion

        #region Protected methods
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Members

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.RadioButton _backupRadioButton;
        private System.Windows.Forms.TextBox _backupFilePathTextBox;
        private System.Windows.Forms.Button _browseButton;
        private System.Windows.Forms.RadioButton _overwriteRadioButton;

        #endregion
    }
}
