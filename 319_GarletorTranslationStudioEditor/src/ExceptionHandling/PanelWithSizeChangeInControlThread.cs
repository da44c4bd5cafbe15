/*
 * Queues size-change handling onto the control's thread with BeginInvoke once a window handle
 * exists; before that, it handles the change inline.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Desktop.Platform;


namespace Garletor.TranslationStudio.Editor.ExceptionHandling
{
	internal class PanelWithSizeChangeInControlThread : Panel, IInternalUIControl
	{
		private void DefaultOnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
		}
		protected override void OnSizeChanged(EventArgs e)
		{
			if (IsHandleCreated)
			{
				// BeginInvoke needs a created handle, so the change is deferred instead of raised
				// at once.
				BeginInvoke(new Action<EventArgs>(DefaultOnSizeChanged), e);
			}
			else
			{
				base.OnSizeChanged(e);
			}
		}
	}
}
