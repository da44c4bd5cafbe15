/*
 * Shows a modal Windows Forms dialog that asks for a folder to hold an upgraded copy of a project
 * template. The caller sets PreviousProjectTemplatePath, which fills the location box with the
 * default templates folder. The user can then type a path or browse for one. Clicking OK runs
 * ValidateLocation, and any failed check shows an error and leaves the dialog open. After the
 * dialog closes, NewProjectTemplateLocation returns the text box contents.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Common.ProjectUpgrade
{
    public class ProjectTemplateUpgradeDialog : Form
    {
        /// <summary>
        /// Full path of the template being upgraded. Its file name is appended to the chosen folder
        /// to build the target path checked in ValidateLocation.
        /// </summary>
        private string _previousProjectTemplatePath;
        private IContainer components;
        private TableLayoutPanel _mainTableLayoutPanel;
        private PictureBox _pictureBox;
        private Label label1;
        private ButtonPanel _buttonPanel;
        private Button _buttonBrowseLocation;
        private TextBox _textBoxLocation;
        private LineFrame _lineFrame;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;

        public ProjectTemplateUpgradeDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only. Every set discards any typed location and resets the text box to the default
        /// folder, so set this before showing the dialog.
        /// </summary>
        public string PreviousProjectTemplatePath
        {
            set
            {
                _previousProjectTemplatePath = value;
                SetDefaultLocation();
            }
        }

        public string NewProjectTemplateLocation
        {
            get { return _textBoxLocation.Text; }
        }

        private void SetDefaultLocation()
        {
            _textBoxLocation.Text = CommonPaths.DefaultProjectTemplatesLocation;
        }

        private void _buttonBrowseLocation_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = StringResources.ProjectTemplateUpgradeDialog_SelectLocation;
                dialog.ShowNewFolderButton = true;
                // The browser starts in the typed folder only if that folder exists, and otherwise
                // falls back to the default location.
                dialog.SelectedPath = Directory.Exists(_textBoxLocation.Text)
                                          ? _textBoxLocation.Text
                                          : CommonPaths.DefaultProjectTemplatesLocation;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    _textBoxLocation.Text = dialog.SelectedPath;
                }
            }
        }

        private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
        {
            // Only OK is validated, so Cancel closes without checks.
            if (buttonType == Buttons.OK)
            {
                if (!ValidateLocation())
                {
                    // Setting DialogResult back to None keeps the modal form from closing, so the
                    // user can correct the path.
                    DialogResult = DialogResult.None;
                }
            }
        }

        /// <summary>
        /// The checks run in a fixed order and stop at the first failure: empty text, invalid
        /// folder path, invalid target file path, target equal to the old path, then target file
        /// already present. Each failure reports an error and refocuses the text box.
        /// </summary>
        private bool ValidateLocation()
        {
            string newLocation = _textBoxLocation.Text;
            if (string.IsNullOrEmpty(newLocation))
            {
                GlobalServices.MessageService.ShowError(this.FindForm(), StringResources.ProjectTemplateUpgradeDialog_Validation_EmptyLocation);
                _textBoxLocation.Select();
                return false;
            }
            string message;
            if (!Validation.IsValidPath(newLocation, out message))
            {
                GlobalServices.MessageService.ShowError(this.FindForm(), StringResources.ProjectUpgradeDialog_Validation_InvalidLocation + " " + message);
                _textBoxLocation.Select();
                _textBoxLocation.SelectAll();
                return false;
            }

            // With a previous path of C:\Old\a.tpl and a location of D:\New, the target becomes
            // D:\New\a.tpl. This depends on PreviousProjectTemplatePath having been set.
            var projectFilePath = Path.Combine(newLocation, Path.GetFileName(_previousProjectTemplatePath));
            if (!Validation.IsValidPath(projectFilePath, out message))
            {
                GlobalServices.MessageService.ShowError(this.FindForm(), StringResources.ProjectUpgradeDialog_Validation_InvalidProjectFilePath + " " + message);
                _textBoxLocation.Select();
                _textBoxLocation.SelectAll();
                return false;
            }

            // This is a plain string equality test on the two full paths.
            if (Equals(_previousProjectTemplatePath, projectFilePath))
            {
                GlobalServices.MessageService.ShowError(FindForm(),
                                               StringResources.ProjectTemplateUpgradeDialog_Validation_PathsMustNotBeTheSame);
                _textBoxLocation.Select();
                _textBoxLocation.SelectAll();
                return false;
            }
            
            if (File.Exists(projectFilePath))
            {
                GlobalServices.MessageService.ShowError(FindForm(),
                                               StringResources.ProjectTemplateUpgradeDialog_Validation_TemplateAlreadyExists);
                _textBoxLocation.Select();
                _textBoxLocation.SelectAll();
                return false;
            }
            return true;
        }

        private void ProjectTemplateUpgradeDialog_Load(object sender, EventArgs e)
        {
            // Puts the caret at the end and scrolls to it, so the tail of a long path stays
            // visible.
            _textBoxLocation.Select(_textBoxLocation.Text.Length, 0);
            _textBoxLocation.ScrollToCaret();
            Button okButton = _buttonPanel.GetButton(Buttons.OK);
            // The generic OK button is relabelled with the upgrade action text.
            okButton.Text = StringResources.ProjectUpgradeDialog_UpgradeButton;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies localized layout resources and hooks up the three event
        /// handlers. Layout stays suspended until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProjectTemplateUpgradeDialog));
            _mainTableLayoutPanel = new TableLayoutPanel();
            _lineFrame = new LineFrame();
            label1 = new Label();
            _buttonPanel = new ButtonPanel();
            _pictureBox = new PictureBox();
            groupBox1 = new GroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            _textBoxLocation = new TextBox();
            _buttonBrowseLocation = new Button();
            _mainTableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)_pictureBox).BeginInit();
            groupBox1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _mainTableLayoutPanel
            // 
            resources.ApplyResources(_mainTableLayoutPanel, "_mainTableLayoutPanel");
            _mainTableLayoutPanel.Controls.Add(_lineFrame, 0, 1);
            _mainTableLayoutPanel.Controls.Add(label1, 1, 0);
            _mainTableLayoutPanel.Controls.Add(_buttonPanel, 1, 5);
            _mainTableLayoutPanel.Controls.Add(_pictureBox, 0, 0);
            _mainTableLayoutPanel.Controls.Add(groupBox1, 0, 2);
            _mainTableLayoutPanel.Name = "_mainTableLayoutPanel";
            // 
            // _lineFrame
            // 
            resources.ApplyResources(_lineFrame, "_lineFrame");
            _lineFrame.BackColor = Color.White;
            _mainTableLayoutPanel.SetColumnSpan(_lineFrame, 3);
            _lineFrame.ForeColor = SystemColors.ActiveBorder;
            _lineFrame.Name = "_lineFrame";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            _mainTableLayoutPanel.SetColumnSpan(label1, 2);
            label1.Name = "label1";
            // 
            // _buttonPanel
            // 
            resources.ApplyResources(_buttonPanel, "_buttonPanel");
            _buttonPanel.ButtonHeight = 23;
            _buttonPanel.ButtonMargin = 8;
            _buttonPanel.ButtonRightMargin = 8;
            _buttonPanel.Buttons = Buttons.OK | Buttons.Cancel;
            _buttonPanel.ButtonTopMargin = 8;
            _buttonPanel.ButtonWidth = 75;
            _mainTableLayoutPanel.SetColumnSpan(_buttonPanel, 2);
            _buttonPanel.MinimumSize = new Size(174, 39);
            _buttonPanel.Name = "_buttonPanel";
            _buttonPanel.ButtonClicked += new ButtonClickEventHandler(_buttonPanel_ButtonClicked);
            // 
            // _pictureBox
            // 
            _pictureBox.Image = ImageResources.ProjectUpgrade;
            resources.ApplyResources(_pictureBox, "_pictureBox");
            _pictureBox.Name = "_pictureBox";
            _pictureBox.TabStop = false;
            // 
            // groupBox1
            // 
            resources.ApplyResources(groupBox1, "groupBox1");
            _mainTableLayoutPanel.SetColumnSpan(groupBox1, 3);
            groupBox1.Controls.Add(tableLayoutPanel1);
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(_textBoxLocation, 0, 0);
            tableLayoutPanel1.Controls.Add(_buttonBrowseLocation, 1, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // _textBoxLocation
            // 
            resources.ApplyResources(_textBoxLocation, "_textBoxLocation");
            _textBoxLocation.Name = "_textBoxLocation";
            // 
            // _buttonBrowseLocation
            // 
            resources.ApplyResources(_buttonBrowseLocation, "_buttonBrowseLocation");
            _buttonBrowseLocation.Name = "_buttonBrowseLocation";
            _buttonBrowseLocation.UseVisualStyleBackColor = true;
            _buttonBrowseLocation.Click += new EventHandler(_buttonBrowseLocation_Click);
            // 
            // ProjectTemplateUpgradeDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(_mainTableLayoutPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = "ProjectTemplateUpgradeDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += new EventHandler(ProjectTemplateUpgradeDialog_Load);
            _mainTableLayoutPanel.ResumeLayout(false);
            _mainTableLayoutPanel.PerformLayout();
            ((ISupportInitialize)_pictureBox).EndInit();
            groupBox1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
