using System.Linq;
using System.Windows.Forms;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Tasks
{
	/// <summary>
	/// The details of a task the studio ran: its name and status and, for an automatic task, the messages its run
	/// reported, one a line with their level and source.
	/// </summary>
	public class ScheduledTaskDetailsDialog : Form
	{
		private readonly TextBox _details = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
		private IScheduledTask _scheduledTask;

		public ScheduledTaskDetailsDialog()
		{
			Text = StringResources.ScheduledTaskDetailsDialog_Title;
			Width = 600;
			Height = 400;
			StartPosition = FormStartPosition.CenterParent;
			var close = new Button { Text = StringResources.ScheduledTaskDetailsDialog_Close, Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
			Controls.Add(_details);
			Controls.Add(close);
			AcceptButton = close;
		}

		/// <summary>
		/// Whether the dialog may open the task's files; the details list them by name.
		/// </summary>
		public bool AllowTaskFileOpen { get; set; }

		public IScheduledTask ScheduledTask
		{
			get => _scheduledTask;
			set
			{
				_scheduledTask = value;
				var lines = new[] { value.Name, value.Status.ToString() }
					.Concat(value.Files.Select(file => file.ProjectFile?.Filename))
					.Concat((value as IAutomaticTask)?.Result?.Messages.Select(message => message.Level + " " + message.Source + ": " + message.Message)
						?? Enumerable.Empty<string>());
				_details.Text = string.Join("\r\n", lines.Where(line => !string.IsNullOrEmpty(line)));
			}
		}
	}
}
