/*
 * Hosts one child control at a time to show the PowerPoint preview's status. When called from
 * another thread, each Show method re-runs itself on the UI thread through Invoke. It then
 * replaces whatever child was shown with a newly created one.
 */
using System;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.PowerPoint
{
	public partial class PptxPreviewNotificationControl : UserControl
	{
		public void ShowReopenPptxPreviewControl()
		{
			if (InvokeRequired)
			{
				Invoke(new Action(ShowReopenPptxPreviewControl));
				return;
			}

			SetActiveControl(new ReopenPptxPreviewControl());
		}

		public void ShowExternalPptxNotificationControl()
		{
			if (InvokeRequired)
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
	}
}
