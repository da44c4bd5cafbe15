using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Server.Dialogs
{
	/// <summary>
	/// The results of a project operation (publishing, checking files in or out): the description of how it ended
	/// above the messages it reported; F1 opens the help topic the caller names.
	/// </summary>
	public class ProjectOperationDialog : Form
	{
		private readonly string _helpId;
		private readonly OperationMessagesControl _messages = new OperationMessagesControl { Dock = DockStyle.Fill };

		public ProjectOperationDialog(string statusDescription, IExecutionResult executionResult, string helpId)
		{
			_helpId = helpId;
			Text = StringResources.ProjectOperationDialog_Title;
			Width = 700;
			Height = 400;
			StartPosition = FormStartPosition.CenterParent;
			var description = new Label { Text = statusDescription, Dock = DockStyle.Top, AutoSize = false, Height = 40, Padding = new Padding(6) };
			var close = new Button { Text = StringResources.ScheduledTaskDetailsDialog_Close, Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
			Controls.Add(_messages);
			Controls.Add(description);
			Controls.Add(close);
			AcceptButton = close;
			_messages.ShowMessages(executionResult);
		}

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			if (!string.IsNullOrEmpty(_helpId))
			{
				GlobalServices.HelpService.ShowContextHelp(_helpId);
				hevent.Handled = true;
			}
			base.OnHelpRequested(hevent);
		}

		private class OperationMessagesControl : ExecutionMessagesControl
		{
			public void ShowMessages(IExecutionResult executionResult)
			{
				BeginUpdateMessages();
				if (executionResult != null)
				{
					AddMessages(executionResult.Messages, null);
				}
				EndUpdateMessages();
			}
		}
	}
}
