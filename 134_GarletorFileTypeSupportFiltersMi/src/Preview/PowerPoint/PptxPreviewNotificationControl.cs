/*
 * Swaps what this user control shows between a reopen prompt, a notice for external files and an
 * error view built from a preview exception. Each public method can be called from any thread. It
 * first re-runs itself on the UI thread through a blocking Invoke, then passes a newly created
 * control to SetActiveControl.
 */
using System;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint
{
    public partial class PptxPreviewNotificationControl : UserControl
    {
        public void ShowReopenPptxPreviewControl()
        {
            if(InvokeRequired)
            {
                Invoke(new Action(ShowReopenPptxPreviewControl));
                return;
            }

            SetActiveControl(new ReopenPptxPreviewControl());
        }
        
        public void ShowExternalPptxNotificationControl()
        {
            if(InvokeRequired)
            {
                Invoke(new Action(ShowExternalPptxNotificationControl));
                return;
            }

            SetActiveControl(new ExternalPptxNotificationControl());
        }

        public void ShowPreviewErrorControl(Exception previewException)
        {
            if (InvokeRequired)
            {
                // The lambda captures the exception, so the same call is repeated with it on the
                // UI thread.
                Invoke(new Action(() => ShowPreviewErrorControl(previewException)));
                return;
            }

            SetActiveControl(new PreviewErrorControl(previewException));
        }

        private void SetActiveControl(Control control)
        {
            // Clearing first keeps a single child on display, so the new control replaces whatever
            // was shown before.
            Controls.Clear();
            Controls.Add(control);
        }        
    }
}
