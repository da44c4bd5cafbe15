/*
 * Shows the project summary as HTML in an embedded browser and offers a button that opens the
 * project settings dialog. LoadSummary writes the text to a temporary file and navigates to it.
 * The completion handler then unhooks itself and deletes the file. Data must be set before the
 * button is clicked, because the click uses its service and project.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Wizard;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard
{
	public class ProjectSummaryWizardPageControl : UserControl, ISummaryWizardPageControl
	{
		#region Properties
		public event EventHandler ProjectSettingsChanged;

		public IProjectWizardData Data
		{
			get { return _data; }
			set { _data = value; }
		}

		/// <summary>
		/// A GUID-named file in the temp folder keeps separate loads from colliding. The using
		/// blocks close the file before Navigate. Encoding.Unicode writes UTF-16 with a byte-order
		/// mark, which lets the browser detect the encoding.
		/// </summary>
		public void LoadSummary(string summaryText)
		{
			_webBrowser.DocumentCompleted += _webBrowser_DocumentCompleted;
			_tempfile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".html");
			using (Stream stream = File.Create(_tempfile))
			{
				using (var writer = new StreamWriter(stream, Encoding.Unicode))
				{
					writer.Write(summaryText);
				}
			}
			_webBrowser.Navigate("file://" + _tempfile);
		}
		#endregion

		#region Private fields
		private IProjectWizardData _data;
		private string _tempfile;
		private IContainer components;
		private TableLayoutPanel _tableLayoutPanel;
		private Button _projectSettingsButton;
		private Panel _panel;
		private WebBrowser _webBrowser;
		#endregion

		public ProjectSummaryWizardPageControl()
		{
			InitializeComponent();
		}

		#region ISummaryWizardPageControl Members

		public Control Control
		{
			get { return this; }
		}

		#endregion

		/// <summary>
		/// Unsubscribing first stops later navigations from running the deletion again. The
		/// existence check skips a file that is already gone.
		/// </summary>
		private void _webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			_webBrowser.DocumentCompleted -= _webBrowser_DocumentCompleted;
			if (_tempfile != null && File.Exists(_tempfile))
			{
				File.Delete(_tempfile);
			}
		}

		/// <summary>
		/// The dialog is disposed when it closes. ProjectSettingsChanged is raised after every
		/// close, whether or not the user changed anything.
		/// </summary>
		private void _projectSettingsButton_Click(object sender, EventArgs e)
		{
			using (var dialog = Data.ProjectManagementService.CreateProjectSettingsDialog(Data.Project))
			{
				dialog.ShowDialog(StudioPlatform.Studio.DefaultOwnerWindow);
			}
			if (ProjectSettingsChanged != null)
			{
				ProjectSettingsChanged(this, EventArgs.Empty);
			}
		}

		#region IDisposable Members

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Garletor.TranslationStudio.ProjectManagement.ProjectWizard.ProjectSummaryWizardPageControl));
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._projectSettingsButton = new System.Windows.Forms.Button();
			this._panel = new System.Windows.Forms.Panel();
			this._webBrowser = new System.Windows.Forms.WebBrowser();
			this._tableLayoutPanel.SuspendLayout();
			this._panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._projectSettingsButton, 1, 1);
			this._tableLayoutPanel.Controls.Add(this._panel, 0, 0);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _projectSettingsButton
			// 
			resources.ApplyResources(this._projectSettingsButton, "_projectSettingsButton");
			this._projectSettingsButton.Name = "_projectSettingsButton";
			this._projectSettingsButton.UseVisualStyleBackColor = true;
			this._projectSettingsButton.Click += new System.EventHandler(this._projectSettingsButton_Click);
			// 
			// _panel
			// 
			resources.ApplyResources(this._panel, "_panel");
			this._panel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this._tableLayoutPanel.SetColumnSpan(this._panel, 2);
			this._panel.Controls.Add(this._webBrowser);
			this._panel.Name = "_panel";
			// 
			// _webBrowser
			// 
			resources.ApplyResources(this._webBrowser, "_webBrowser");
			this._webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this._webBrowser.Name = "_webBrowser";
			// 
			// ProjectSummaryWizardPageControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._tableLayoutPanel);
			this.Name = "ProjectSummaryWizardPageControl";
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this._panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
