/*
 * A dialog that shows a caller-supplied HTML string in an embedded browser and lets the user print
 * it. The content is stored at construction and written into the browser when the form's Load
 * event fires, which InitializeComponent wires up. Closing through the close button first deletes
 * a temporary folder under the system temp path, then closes the form.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using System.IO;

namespace Garletor.TranslationStudio.UI.ShowShortCuts
{
    public class ShowShortcutsDialog : Form
    {
        private IContainer components;
        private WebBrowser webBrowser1;
        private Button b_Close;
        private SaveFileDialog saveFileDialog1;
        private Button b_Print;
		/// <summary>
		/// Holds the HTML until Load, when the browser created in InitializeComponent receives it.
		/// </summary>
		private readonly string _content = "";

        public ShowShortcutsDialog(string content)
        {
			_content = content;
            InitializeComponent();
        }

        /// <summary>
        /// Event handler for when the form is loaded.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event data.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private void ShowShortcutsDialog_Load(object sender, EventArgs e)
        {
			this.webBrowser1.DocumentText = _content;
        }

        /// <summary>
        /// Even handler when the dialog is closed.
        /// </summary>
        /// <param name="sender">The button sender.</param>
        /// <param name="e">The event data.</param>
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed")]
        private void button2_Click(object sender, EventArgs e)
        {
			// This cleanup runs only from this button, so closing the window another way leaves
			// the temp folder in place.
			CleanTempDirectory();
            Close();
        }

		private void CleanTempDirectory()
		{
			var path = Path.GetTempPath() + Path.DirectorySeparatorChar + "showshortcuttemp" + Path.DirectorySeparatorChar;
			if (Directory.Exists(path))
			{
				// Only files directly inside the folder are removed, and Directory.Delete without
				// recursion throws if a subfolder remains.
				foreach (var file in Directory.GetFiles(path))
				{
					File.Delete(file);
				}
				Directory.Delete(path);
			}
		}

        /// <summary>
        /// Print dialog
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event data.</param>
        private void b_Print_Click(object sender, EventArgs e)
        {
			// Opens the browser's print dialog for the page currently shown.
			webBrowser1.ShowPrintDialog();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowShortcutsDialog));
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.b_Close = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.b_Print = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // webBrowser1
            //
            resources.ApplyResources(this.webBrowser1, "webBrowser1");
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            //
            // b_Close
            //
            resources.ApplyResources(this.b_Close, "b_Close");
            this.b_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_Close.Name = "b_Close";
            this.b_Close.UseVisualStyleBackColor = true;
            this.b_Close.Click += new System.EventHandler(this.button2_Click);
            //
            // saveFileDialog1
            //
            this.saveFileDialog1.DefaultExt = "*.html";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            //
            // b_Print
            //
            resources.ApplyResources(this.b_Print, "b_Print");
            this.b_Print.Name = "b_Print";
            this.b_Print.UseVisualStyleBackColor = true;
            this.b_Print.Click += new System.EventHandler(this.b_Print_Click);
            //
            // ShowShortcutsDialog
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.b_Print);
            this.Controls.Add(this.b_Close);
            this.Controls.Add(this.webBrowser1);
            this.Name = "ShowShortcutsDialog";
            this.Load += new System.EventHandler(this.ShowShortcutsDialog_Load);
            this.ResumeLayout(false);
        }
    }
}
