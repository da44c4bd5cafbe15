/*
 * Picks the status image for a task list row by mapping the scheduled task's status to one of the
 * images the base provider supplies; icon is always null.
 */
using System.Drawing;
using Garletor.Platform.UI.DataListControl;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Tasks.ModelItems;

namespace Garletor.TranslationStudio.Common.Tasks
{
	public class TaskStatusImageProvider : AbstractTaskImageProvider
	{
		public override void GetImage(IDataListRow row, object data, out Image image, out Icon icon)
		{
			image = null;
			icon = null;
			var t = (TaskListItem)row.Item;

			IScheduledTask task = t.Task;
			switch (task.Status)
			{
				// Unknown and any unlisted status leave image null, so no image is shown.
				case TaskStatus.Unknown:
					break;
				case TaskStatus.Waiting:
					// A waiting manual task shows as assigned, and any other waiting task shows as
					// started.
					image = task is IManualTask ? AssignedImage : StartedImage;
					break;
				case TaskStatus.Invoking:
				case TaskStatus.Running:
					image = StartedImage;
					break;
				case TaskStatus.Cancelled:
					image = CanceledImage;
					break;
				case TaskStatus.Failed:
				case TaskStatus.Rejected:
					image = FailedImage;
					break;
				case TaskStatus.Completed:
					image = CompletedImage;
					break;
				case TaskStatus.Skipped:
					image = SkippedImage;
					break;
			}
		}
	}
}
