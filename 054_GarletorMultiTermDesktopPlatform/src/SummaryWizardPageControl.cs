using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	/// <summary>
	/// UI for the SummaryWizardControl
	/// </summary>
	public class SummaryWizardPageControl : UserControl, ISummaryWizardPageControl, IWizardControl
	{
		/// <summary>
		/// Holds only the file written by the most recent LoadSummary call. DocumentCompleted
		/// deletes whatever file this path names.
		/// </summary>
		private string _tempfile;
		private IContainer components;
		private WebBrowser _webBrowser;
		
        /// <summary>
        /// Create the control.
        /// </summary>
		public SummaryWizardPageControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Attach event handler to deal with the unloading of the completed document
            _webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(_webBrowser_DocumentCompleted);
		}

        /// <summary>
        /// Load the summary text into the UI.
        /// </summary>
        /// <param name="summaryText">summary text</param>
		public void LoadSummary(string summaryText)
		{
			// Create the full path to the temporary file
			_tempfile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".html");

			// Save the file to disk
			using (Stream stream = File.Create(_tempfile))
			{
				// Encoding.Unicode writes UTF-16 with a byte order mark at the start of the new
				// file, so the browser can tell the encoding from the file alone.
				using (StreamWriter writer = new StreamWriter(stream, Encoding.Unicode))
				{
					writer.Write(summaryText);
				}
			}

			// Navigate the UI to the file
            _webBrowser.Navigate("file://" + _tempfile);
		}

		#region ISummaryWizardPageControl
		public IWizardControl Control
		{
			get { return this; }
		}
		#endregion

		/// <summary>
		/// Navigate returns before the browser has read the file, so the file can only be deleted
		/// once loading completes. If this fires more than once, the existence check means later
		/// calls do nothing.
		/// </summary>
		private void _webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			// Ok we have loaded the htmlView and hence have released the file so delete it up as we don't care about it anymore
			if (_tempfile != null && File.Exists(_tempfile))
			{
				File.Delete(_tempfile);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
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
            this._webBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // _webBrowser
            // 
            this._webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this._webBrowser.Location = new System.Drawing.Point(0, 0);
            this._webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this._webBrowser.Name = "_webBrowser";
            this._webBrowser.Size = new System.Drawing.Size(536, 150);
            this._webBrowser.TabIndex = 0;
            // 
            // SummaryWizardPageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._webBrowser);
            this.Name = "SummaryWizardPageControl";
            this.Size = new System.Drawing.Size(536, 150);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
