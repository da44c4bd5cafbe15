/*
 * Wizard page control where the user picks the export file and enters the name and description of
 * the exported profile. The three properties read and write the text boxes directly, so the text
 * boxes are the only store for these values. ValidateInput checks the path, then the name, then
 * asks about overwriting. It ends by creating the file.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Implementation;

namespace Garletor.MultiTerm.Desktop.Platform.Common.UserProfile
{
	/// <summary>
	/// Wizard page control for choosing the export file and the name and description of the exported user profile.
	/// </summary>
	internal class ExportWizardPageControl : UserControl, Wizard.Interfaces.IWizardControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private System.Windows.Forms.Label _exportLabel;
		private System.Windows.Forms.TextBox _exportFilePathTextBox;
		private System.Windows.Forms.Button _browseButton;
		private System.Windows.Forms.GroupBox _profileGroupBox;
		private System.Windows.Forms.TableLayoutPanel _profileTableLayoutPanel;
		private System.Windows.Forms.Label _nameLabel;
		private System.Windows.Forms.Label _descriptionLabel;
		private System.Windows.Forms.TextBox _nameTextBox;
		private System.Windows.Forms.TextBox _descriptionTextBox;

		public ExportWizardPageControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// After ValidateInput succeeds this returns the adjusted path, because validation writes
		/// that path back into the text box.
		/// </summary>
		public string ExportFilePath
		{
			get { return _exportFilePathTextBox.Text; }
			set { _exportFilePathTextBox.Text = value; }
		}

		public string UserProfileName
		{
			get { return _nameTextBox.Text; }
			set { _nameTextBox.Text = value; }
		}

		public string UserProfileDescription
		{
			get { return _descriptionTextBox.Text; }
			set { _descriptionTextBox.Text = value; }
		}

		// If we need to validate input on a Back/Next button press, implement this method and
		// return false if the user cannot continue.
		public bool ValidateInput()
		{
			// Each check shows its own error and returns false at the first failure, which keeps
			// the user on the page; later checks assume the path is non-empty and parseable.
			string exportFilePath = ExportFilePath;
			if (exportFilePath.Length == 0)
			{
				GlobalServices.MessageService.ShowError(FindForm(), StringResources.UserProfilesWizard_ExportPage_NoExportFilePath);
				return false;
			}
			try
			{
				// The FileInfo is built only to test the path; any exception from it or from
				// Refresh is reported as an invalid path.
				FileInfo fileInfo = new FileInfo(exportFilePath);
				fileInfo.Refresh();
			}
			catch (Exception)
			{
				GlobalServices.MessageService.ShowError(FindForm(), StringResources.UserProfilesWizard_ExportPage_InvalidExportFilePath);
				return false;
			}
			// The adjusted path is stored back into the text box, so the later checks and the
			// caller see the same value the user now sees.
			ExportFilePath = Implementation.FileUtil.GetFileNameWithExtension(ExportFilePath, "sdlprofile", "*.sdlprofile");
			// Rejects a path whose file name is only an extension; for example,
			// C:\exports\.sdlprofile gives an empty name here.
			if (string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(ExportFilePath)))
			{
				GlobalServices.MessageService.ShowError(FindForm(), StringResources.UserProfilesWizard_ExportPage_InvalidExportFilePath);
				return false;
			}

			// Check the name entered.
			if (string.IsNullOrEmpty(UserProfileName))
			{
				GlobalServices.MessageService.ShowError(FindForm(), StringResources.UserProfilesWizard_ExportPage_NoName);
				return false;
			}
			// A non-null result means a built-in profile already has this name, so the name is
			// refused.
			if (GlobalServices.UserSettingsService.BuiltinUserProfiles[UserProfileName] != null)
			{
				GlobalServices.MessageService.ShowError(FindForm(), StringResources.UserProfilesWizard_ExportPage_BuiltinName);
				return false;
			}

			if (File.Exists(ExportFilePath))
			{
				// If the file already exists, ask before overwriting it.
				if (GlobalServices.MessageService.AskYesNoQuestion(FindForm(), string.Format(CultureInfo.CurrentCulture, StringResources.UserProfilesWizard_ExportPage_ExportFileAlreadyExists, ExportFilePath)) == DialogResult.No)
				{
					// Answering No leaves the existing file untouched and keeps the user on this
					// page.
					return false;
				}
			}
			// File.Create truncates an existing file, so the overwrite question must come first.
			// Creating and closing the file here shows the location is writable before the wizard
			// moves on.
			try
			{
				FileStream stream = File.Create(ExportFilePath);
				stream.Close();
			}
			catch (Exception e)
			{
				GlobalServices.MessageService.ShowError(FindForm(), e, StringResources.UserProfilesWizard_ExportPage_InvalidExportFilePath);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Only an OK result replaces the path, and the chosen path still goes through
		/// ValidateInput.
		/// </summary>
		private void _browseButton_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog saveFileDialog = new SaveFileDialog())
			{
				saveFileDialog.Filter = StringResources.UserSettingsFileFilter;
				saveFileDialog.CheckFileExists = false;
				saveFileDialog.AddExtension = true;
				saveFileDialog.DefaultExt = "sdlprofile";
				saveFileDialog.OverwritePrompt = true;
				saveFileDialog.SupportMultiDottedExtensions = true;
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					_exportFilePathTextBox.Text = saveFileDialog.FileName;
				}
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportWizardPageControl));
			_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			_exportLabel = new System.Windows.Forms.Label();
			_exportFilePathTextBox = new System.Windows.Forms.TextBox();
			_browseButton = new System.Windows.Forms.Button();
			_profileGroupBox = new System.Windows.Forms.GroupBox();
			_profileTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			_nameLabel = new System.Windows.Forms.Label();
			_descriptionLabel = new System.Windows.Forms.Label();
			_nameTextBox = new System.Windows.Forms.TextBox();
			_descriptionTextBox = new System.Windows.Forms.TextBox();
			_tableLayoutPanel.SuspendLayout();
			_profileGroupBox.SuspendLayout();
			_profileTableLayoutPanel.SuspendLayout();
			SuspendLayout();
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(_tableLayoutPanel, "_tableLayoutPanel");
			_tableLayoutPanel.Controls.Add(_exportLabel, 0, 0);
			_tableLayoutPanel.Controls.Add(_exportFilePathTextBox, 0, 1);
			_tableLayoutPanel.Controls.Add(_browseButton, 1, 1);
			_tableLayoutPanel.Controls.Add(_profileGroupBox, 0, 2);
			_tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _exportLabel
			// 
			resources.ApplyResources(_exportLabel, "_exportLabel");
			_exportLabel.Name = "_exportLabel";
			// 
			// _exportFilePathTextBox
			// 
			resources.ApplyResources(_exportFilePathTextBox, "_exportFilePathTextBox");
			_exportFilePathTextBox.Name = "_exportFilePathTextBox";
			// 
			// _browseButton
			// 
			resources.ApplyResources(_browseButton, "_browseButton");
			_browseButton.Name = "_browseButton";
			_browseButton.UseVisualStyleBackColor = true;
			_browseButton.Click += new System.EventHandler(_browseButton_Click);
			// 
			// _profileGroupBox
			// 
			resources.ApplyResources(_profileGroupBox, "_profileGroupBox");
			_tableLayoutPanel.SetColumnSpan(_profileGroupBox, 2);
			_profileGroupBox.Controls.Add(_profileTableLayoutPanel);
			_profileGroupBox.Name = "_profileGroupBox";
			_profileGroupBox.TabStop = false;
			// 
			// _profileTableLayoutPanel
			// 
			resources.ApplyResources(_profileTableLayoutPanel, "_profileTableLayoutPanel");
			_profileTableLayoutPanel.Controls.Add(_nameLabel, 0, 0);
			_profileTableLayoutPanel.Controls.Add(_descriptionLabel, 0, 2);
			_profileTableLayoutPanel.Controls.Add(_nameTextBox, 0, 1);
			_profileTableLayoutPanel.Controls.Add(_descriptionTextBox, 0, 3);
			_profileTableLayoutPanel.Name = "_profileTableLayoutPanel";
			// 
			// _nameLabel
			// 
			resources.ApplyResources(_nameLabel, "_nameLabel");
			_nameLabel.Name = "_nameLabel";
			// 
			// _descriptionLabel
			// 
			resources.ApplyResources(_descriptionLabel, "_descriptionLabel");
			_descriptionLabel.Name = "_descriptionLabel";
			// 
			// _nameTextBox
			// 
			resources.ApplyResources(_nameTextBox, "_nameTextBox");
			_nameTextBox.Name = "_nameTextBox";
			// 
			// _descriptionTextBox
			// 
			resources.ApplyResources(_descriptionTextBox, "_descriptionTextBox");
			_descriptionTextBox.Name = "_descriptionTextBox";
			// 
			// ExportWizardPageControl
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(_tableLayoutPanel);
			Name = "ExportWizardPageControl";
			_tableLayoutPanel.ResumeLayout(false);
			_tableLayoutPanel.PerformLayout();
			_profileGroupBox.ResumeLayout(false);
			_profileTableLayoutPanel.ResumeLayout(false);
			_profileTableLayoutPanel.PerformLayout();
			ResumeLayout(false);
		}
		#endregion
	}
}
