/*
 * Picks a row's image from its task and task file: a failed or cancelled task, or a failed task
 * file, shows failed; an incomplete file shows assigned while the task is scheduled and started
 * otherwise; anything else shows completed.
 */
using System.Drawing;
using Garletor.Platform.UI.DataListControl;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files.DataListHelpers
{
	public class TaskStatusImageProvider : Tasks.AbstractTaskImageProvider
	{
		public override void GetImage(IDataListRow row, object data, out Image image, out Icon icon)
		{
			icon = null;

			var fileItem = (FileListItem)row.Item;
			var task = fileItem.Task;
			var taskFile = fileItem.TaskFile;

			if (task.Status == TaskStatus.Failed || task.Status == TaskStatus.Cancelled)
			{
				image = FailedImage;
			}
			else if (taskFile.IsFailed)
			{
				image = FailedImage;
			}
			else if (!taskFile.IsComplete)
			{
				image = task.Status == TaskStatus.Scheduled ? AssignedImage : StartedImage;
			}
			else
			{
				image = CompletedImage;
			}
		}
	}
}
