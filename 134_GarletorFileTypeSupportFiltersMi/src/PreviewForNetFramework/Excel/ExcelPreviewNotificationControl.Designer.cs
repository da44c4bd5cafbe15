using System;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.Excel
{
    public class ExcelPreviewNotificationControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public void ShowReopenExcelPreviewControl()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(ShowReopenExcelPreviewControl));
                return;
            }

            SetActiveControl(new ReopenExcelPreviewControl());
        }

        public void ShowExternalExcelNotificationControl()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(ShowExternalExcelNotificationControl));
                return;
            }

            SetActiveControl(new ExternalExcelNotificationControl());
        }

        public void ShowPreviewErrorControl(Exception previewException)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => ShowPreviewErrorControl(previewException)));
                return;
            }

            SetActiveControl(new PreviewErrorControl(previewException));
        }

        private void SetActiveControl(Control control)
        {
            Controls.Clear();
            Controls.Add(control);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
