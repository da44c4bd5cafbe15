/*
 * Shows a fill-docked link in place of a failed preview; when the link is clicked, an error
 * message box explains the failure, with the message chosen from the stored exception.
 * InitializeComponent lays out the single link inside a table panel using resources, and
 * InvalidOfficeVersionForPreviewException is one of the exception kinds the click handler
 * recognises.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Resources;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework
{
    public class PreviewErrorControl : UserControl
    {
        const int EmbeddedPreviewErrorCode = -2147217149;

        private readonly Exception _previewException;
        private System.ComponentModel.IContainer components;
        private LinkLabel linkLabelNoPreviewAvailable;
        private TableLayoutPanel tableLayoutPanel1;
  
        public PreviewErrorControl(Exception previewException)
        {
            _previewException = previewException;
            InitializeComponent();
            // Set after InitializeComponent, so it overrides any docking applied from resources.
            Dock = DockStyle.Fill;
        }

        private void linkLabelNoPreviewAvailable_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Checked first: a COMException whose HResult equals EmbeddedPreviewErrorCode gets the
            // Office version message, and any other exception, including null, falls through to
            // the generic message unless it is an InvalidOfficeVersionForPreviewException.
            if (_previewException is COMException && _previewException.HResult == EmbeddedPreviewErrorCode)
            {
                ShowErrorMessage(CommonStringResources.OfficeVersionPreviewFailure,
                                 CommonStringResources.PreviewErrorControl_ErrorDialogTitle);
                return;
            }

            if (_previewException is InvalidOfficeVersionForPreviewException)
            {
                ShowErrorMessage(CommonStringResources.OfficeMissingPreviewFailure,
                                CommonStringResources.PreviewErrorControl_ErrorDialogTitle);
                return;
            }

            ShowErrorMessage(CommonStringResources.GenericPreviewFailure, CommonStringResources.PreviewErrorControl_ErrorDialogTitle);
        }

        private void ShowErrorMessage(string text, string caption)
        {
            // Passing this as the owner makes the message box modal to the control's window.
            MessageBox.Show(this, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewErrorControl));
            this.linkLabelNoPreviewAvailable = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // linkLabelNoPreviewAvailable
            // 
            resources.ApplyResources(this.linkLabelNoPreviewAvailable, "linkLabelNoPreviewAvailable");
            this.linkLabelNoPreviewAvailable.Name = "linkLabelNoPreviewAvailable";
            this.linkLabelNoPreviewAvailable.TabStop = true;
            this.linkLabelNoPreviewAvailable.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelNoPreviewAvailable_LinkClicked);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.linkLabelNoPreviewAvailable, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // PreviewErrorControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "PreviewErrorControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// Marked Serializable and given the four usual exception constructors, including the
    /// serialization constructor, so it serializes like other exceptions.
    /// </summary>
    [Serializable()]
    public class InvalidOfficeVersionForPreviewException : Exception
    {
        public InvalidOfficeVersionForPreviewException()
        {
        }

        public InvalidOfficeVersionForPreviewException(string message) : base(message)
        {
        }

        public InvalidOfficeVersionForPreviewException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected InvalidOfficeVersionForPreviewException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
