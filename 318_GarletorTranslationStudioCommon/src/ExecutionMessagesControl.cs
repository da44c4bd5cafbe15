using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common
{
	/// <summary>
	/// Lists the messages an execution (a task, a job) reported: each one's severity, message, the file it is about,
	/// its source and the exception behind it. Messages are added between <see cref="BeginUpdateMessages"/> and
	/// <see cref="EndUpdateMessages"/>.
	/// </summary>
	public class ExecutionMessagesControl : UserControl
	{
		private readonly ListView _messagesListView;

		public ExecutionMessagesControl()
		{
			_messagesListView = new ListView
			{
				Dock = DockStyle.Fill,
				View = View.Details,
				FullRowSelect = true,
				HeaderStyle = ColumnHeaderStyle.Nonclickable
			};
			_messagesListView.Columns.Add(StringResources.ExecutionMessagesControl_SeverityHeaderCaption, 80);
			_messagesListView.Columns.Add(StringResources.ExecutionMessagesControl_MessageHeaderCaption, 320);
			_messagesListView.Columns.Add(StringResources.ExecutionMessagesControl_FileHeaderCaption, 200);
			_messagesListView.Columns.Add(StringResources.ExecutionMessagesControl_SourceHeaderCaption, 120);
			_messagesListView.Columns.Add(StringResources.ExecutionMessagesControl_ExceptionHeaderCaption, 200);
			Controls.Add(_messagesListView);
		}

		/// <summary>The messages shown, in the order they were added.</summary>
		public IEnumerable<IExecutionMessage> Messages
		{
			get
			{
				foreach (ListViewItem item in _messagesListView.Items)
				{
					yield return (IExecutionMessage)item.Tag;
				}
			}
		}

		/// <summary>Clears the list and holds its drawing until <see cref="EndUpdateMessages"/>.</summary>
		protected void BeginUpdateMessages()
		{
			_messagesListView.BeginUpdate();
			_messagesListView.Items.Clear();
		}

		protected void EndUpdateMessages()
		{
			_messagesListView.EndUpdate();
		}

		/// <summary>Adds the messages, each about the file at <paramref name="filePath"/> (none when null).</summary>
		protected void AddMessages(IEnumerable<IExecutionMessage> messages, string filePath)
		{
			foreach (IExecutionMessage message in messages)
			{
				var item = new ListViewItem(new[]
				{
					message.Level.ToString(),
					message.Message,
					filePath ?? StringResources.TaskExecutionMessagesControl_NoFile,
					message.Source,
					message.Exception?.Message ?? message.ExceptionData
				})
				{
					Tag = message
				};
				_messagesListView.Items.Add(item);
			}
		}
	}
}
