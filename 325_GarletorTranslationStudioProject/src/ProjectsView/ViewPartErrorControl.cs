/*
 * A user control that shows a message. The error icon and the details link appear only when an
 * exception is supplied, and clicking the link passes that exception to the global exception
 * handling service. The label's width limit follows the control's width, set at construction and
 * on each resize.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
	public partial class ViewPartErrorControl : UserControl
	{
		/// <summary>
		/// Null when SetInfo was given no exception.
		/// </summary>
		Exception _exception;

		public ViewPartErrorControl()
		{
			InitializeComponent();
			_pictureBox.Image = System.Drawing.SystemIcons.Error.IconToBitmap(16, 16);
			Resize += ProjectsViewPartErrorControl_Resize;
			UpdateMessageMaxWidth();
		}

		private void ProjectsViewPartErrorControl_Resize(object sender, EventArgs e)
		{
			UpdateMessageMaxWidth();
		}

		private void UpdateMessageMaxWidth()
		{
			// A height of 0 leaves the height unlimited. A control 300 pixels wide caps the label
			// at 260.
			_messageLabel.MaximumSize = new System.Drawing.Size(ClientSize.Width - 40, 0);
		}

		public void SetInfo(String message, Exception exception)
		{
			//We need to call Invoke on _messageLabel because it's created on view created and this object can cause this error controll on some other thread
			if (_messageLabel.InvokeRequired)
			{
				// Invoke runs SetInfo again on the label's thread and waits for it. The return
				// then skips the second update.
				_messageLabel.Invoke(new Action<string, Exception>(SetInfo), message, exception);
				return;
			}
			_messageLabel.Text = message;
			// The icon and the link are shown or hidden together by the same null check.
			_pictureBox.Visible = _errorLinkLabel.Visible = exception != null;
			_exception = exception;
		}

		private void _errorLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// SetInfo makes the link visible only when an exception was given.
			GlobalServices.ExceptionHandlingService.HandleException(_exception);
		}
	}
}
