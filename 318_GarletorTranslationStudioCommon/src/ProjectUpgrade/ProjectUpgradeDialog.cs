/*
 * Modal dialog asking where an upgraded copy of a project goes and whether to archive the old one.
 * The caller sets PreviousProjectPath, which fills in a default location, shows the form, then
 * reads NewProjectLocation and ArchivePreviousProject. On OK, the location is validated first and
 * then the archive option; any failure shows a message and keeps the form open.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Helpers;

namespace Garletor.TranslationStudio.Common.ProjectUpgrade
{
	public class ProjectUpgradeDialog : Form
	{
		/// <summary>
		/// Its file name supplies both the default folder name and the project file name checked in
		/// ValidateLocation.
		/// </summary>
		private string _previousProjectPath;
		private IContainer components;
		private TableLayoutPanel _mainTableLayoutPanel;
		private PictureBox _pictureBox;
		private Label label1;
		private ButtonPanel _buttonPanel;
		private Button _buttonBrowseLocation;
		private CheckBox _archiveCheckBox;
		private TextBox _textBoxLocation;
		private LineFrame _lineFrame;
		private GroupBox groupBox1;
		private TableLayoutPanel tableLayoutPanel1;
		private GroupBox groupBox2;
		private TableLayoutPanel tableLayoutPanel2;

		public ProjectUpgradeDialog()
		{
			InitializeComponent();
			// Set after InitializeComponent so archiving defaults to on whatever the resources
			// say.
			_archiveCheckBox.Checked = true;
		}

		/// <summary>
		/// Each assignment overwrites the location text, so set it before showing the dialog.
		/// </summary>
		public string PreviousProjectPath
		{
			set
			{
				_previousProjectPath = value;
				SetDefaultLocation();
			}
		}

		public string NewProjectLocation
		{
			get { return _textBoxLocation.Text; }
		}

		public bool ArchivePreviousProject
		{
			get { return _archiveCheckBox.Checked; }
		}

		private void SetDefaultLocation()
		{
			// Example: C:\Old\Sample.proj gives Sample, so the text becomes
			// DefaultProjectsLocation\Sample.
			var fileName = System.IO.Path.GetFileNameWithoutExtension(_previousProjectPath);
			_textBoxLocation.Text =  System.IO.Path.Combine(CommonPaths.DefaultProjectsLocation, fileName);
		}

		private void _buttonBrowseLocation_Click(object sender, EventArgs e)
		{
			using (var folderDialog = new FolderBrowserDialog())
			{
				folderDialog.Description = StringResources.ProjectUpgradeDialog_SelectLocation;
				folderDialog.ShowNewFolderButton = true;
				// Starts at the typed folder only if it exists; cancelling leaves the text
				// unchanged.
				folderDialog.SelectedPath = System.IO.Directory.Exists(_textBoxLocation.Text)
												? _textBoxLocation.Text
													: CommonPaths.DefaultProjectsLocation;
				if (folderDialog.ShowDialog(this) == DialogResult.OK)
				{
					_textBoxLocation.Text = folderDialog.SelectedPath;
				}
			}
		}

		private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
		{
			// Only OK is checked, and the first failing check returns, so at most one message per
			// click.
			if (buttonType == Buttons.OK)
			{
				// validate the location
				if(!ValidateLocation())
				{
					// Resetting DialogResult to None keeps the modal form open for correction.
					DialogResult = DialogResult.None;
					return;
				}

				// validate archive option
				if(!ValidateArchiveOption())
				{
					DialogResult = DialogResult.None;
					return;
				}
			}
		}

		private bool ValidateArchiveOption()
		{
			if (!_archiveCheckBox.Checked)
			{
				return true;
			}

			// Blocks only when more than one matching process runs and one has a main module path
			// containing the second text.
			var telvoDexRunningProcesses = Process.GetProcesses().Where(x => x.ProcessName.Contains("TelvoDex")).ToArray();
			if (telvoDexRunningProcesses.Length > 1)
			{
				var module = Array.Find(telvoDexRunningProcesses, p => p.MainModule.FileName.Contains("Studio1"));
				if (module != null)
				{
					GlobalServices.MessageService.ShowInformation(this.FindForm(), StringResources.ProjectUpgradeDialog_Validation_Studio2009Running);
					return false;
				}
			}
			return true;
		}

		private bool ValidateLocation()
		{
			// Checks stop at the first failure and refocus the text box.
			string location = _textBoxLocation.Text;
			if (string.IsNullOrEmpty(location))
			{
				GlobalServices.MessageService.ShowError(this.FindForm(), StringResources.ProjectUpgradeDialog_Validation_EmptyLocation);
				_textBoxLocation.Select();
				return false;
			}

			string reason;
			if (!Validation.IsValidPath(location, out reason))
			{
				GlobalServices.MessageService.ShowError(this.FindForm(), StringResources.ProjectUpgradeDialog_Validation_InvalidLocation + " " + reason);
				_textBoxLocation.Select();
				_textBoxLocation.SelectAll();
				return false;
			}

			// A missing folder, or one holding no files, passes.
			if (System.IO.Directory.Exists(location) &&
				IOUtil.DirectoryContainsFiles(location))
			{
				GlobalServices.MessageService.ShowError(this.FindForm(), StringResources.ProjectUpgradeDialog_Validation_LocationNotEmpty);
				_textBoxLocation.Select();
				_textBoxLocation.SelectAll();
				return false;
			}

			// The full path of the upgraded project file must also be valid, not just the folder.
			string projectFilePath = System.IO.Path.Combine(location, System.IO.Path.GetFileName(_previousProjectPath));
			if (!Validation.IsValidPath(projectFilePath, out reason))
			{
				GlobalServices.MessageService.ShowError(this.FindForm(), StringResources.ProjectUpgradeDialog_Validation_InvalidProjectFilePath + " " + reason);
				_textBoxLocation.Select();
				_textBoxLocation.SelectAll();
				return false;
			}

			return true;
		}

		private void ProjectUpgradeDialog_Load(object sender, EventArgs e)
		{
			// Caret at the end scrolls the folder name of a long path into view.
			_textBoxLocation.Select(_textBoxLocation.Text.Length, 0);
			_textBoxLocation.ScrollToCaret();

            // Only the label changes; it still reports Buttons.OK, so validation still runs.
            Button buttonUpgrade = _buttonPanel.GetButton(Buttons.OK);
            buttonUpgrade.Text = StringResources.ProjectUpgradeDialog_UpgradeButton;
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
		/// Layout comes from the resource file; the browse, button panel and Load handlers are
		/// wired here.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ProjectUpgradeDialog));
			_mainTableLayoutPanel = new TableLayoutPanel();
			_lineFrame = new LineFrame();
			label1 = new Label();
			_buttonPanel = new ButtonPanel();
			_pictureBox = new PictureBox();
			groupBox1 = new GroupBox();
			tableLayoutPanel1 = new TableLayoutPanel();
			_textBoxLocation = new TextBox();
			_buttonBrowseLocation = new Button();
			groupBox2 = new GroupBox();
			tableLayoutPanel2 = new TableLayoutPanel();
			_archiveCheckBox = new CheckBox();
			_mainTableLayoutPanel.SuspendLayout();
			((ISupportInitialize)_pictureBox).BeginInit();
			groupBox1.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			groupBox2.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			SuspendLayout();
			//
			// _mainTableLayoutPanel
			//
			resources.ApplyResources(_mainTableLayoutPanel, "_mainTableLayoutPanel");
			_mainTableLayoutPanel.Controls.Add(_lineFrame, 0, 1);
			_mainTableLayoutPanel.Controls.Add(label1, 1, 0);
			_mainTableLayoutPanel.Controls.Add(_buttonPanel, 1, 6);
			_mainTableLayoutPanel.Controls.Add(_pictureBox, 0, 0);
			_mainTableLayoutPanel.Controls.Add(groupBox1, 0, 2);
			_mainTableLayoutPanel.Controls.Add(groupBox2, 0, 3);
			_mainTableLayoutPanel.Name = "_mainTableLayoutPanel";
			//
			// _lineFrame
			//
			resources.ApplyResources(_lineFrame, "_lineFrame");
			_lineFrame.BackColor = System.Drawing.Color.White;
			_mainTableLayoutPanel.SetColumnSpan(_lineFrame, 3);
			_lineFrame.ForeColor = System.Drawing.SystemColors.ActiveBorder;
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
			_buttonPanel.MinimumSize = new System.Drawing.Size(174, 39);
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
			// groupBox2
			//
			resources.ApplyResources(groupBox2, "groupBox2");
			_mainTableLayoutPanel.SetColumnSpan(groupBox2, 3);
			groupBox2.Controls.Add(tableLayoutPanel2);
			groupBox2.Name = "groupBox2";
			groupBox2.TabStop = false;
			//
			// tableLayoutPanel2
			//
			resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
			tableLayoutPanel2.Controls.Add(_archiveCheckBox, 0, 0);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			//
			// _archiveCheckBox
			//
			resources.ApplyResources(_archiveCheckBox, "_archiveCheckBox");
			_archiveCheckBox.Name = "_archiveCheckBox";
			_archiveCheckBox.UseVisualStyleBackColor = true;
			//
			// ProjectUpgradeDialog
			//
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(_mainTableLayoutPanel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ProjectUpgradeDialog";
			ShowIcon = false;
			ShowInTaskbar = false;
			Load += new EventHandler(ProjectUpgradeDialog_Load);
			_mainTableLayoutPanel.ResumeLayout(false);
			_mainTableLayoutPanel.PerformLayout();
			((ISupportInitialize)_pictureBox).EndInit();
			groupBox1.ResumeLayout(false);
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			groupBox2.ResumeLayout(false);
			tableLayoutPanel2.ResumeLayout(false);
			tableLayoutPanel2.PerformLayout();
			ResumeLayout(false);
		}
	}
}
