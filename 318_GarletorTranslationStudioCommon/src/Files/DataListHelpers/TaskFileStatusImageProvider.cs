/*
 * Chooses a status image for a row's task file. Failure is checked first, then incompletion, then
 * warnings in the result, and the completed image is the fallback.
 */
using System.Drawing;
using Garletor.Platform.UI;
using Garletor.Platform.UI.DataListControl;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files.DataListHelpers
{
	internal class TaskFileStatusImageProvider : ICellImageProvider
	{
		private readonly Bitmap _failedBitmap;
		private readonly Bitmap _notCompletedBitmap;
		private readonly Bitmap _warningBitmap;
		private readonly Bitmap _completedBitmap;

		public TaskFileStatusImageProvider()
		{
			_failedBitmap = ImageResources.taskfile_failed;
			_notCompletedBitmap = ImageResources.taskfile_notcompleted;
			// Converts the warning resource to a 16 by 16 bitmap once, here, so every row reuses
			// it.
			_warningBitmap = IconUtil.IconToBitmap(ImageResources.warning, 16, 16);
			_completedBitmap = ImageResources.taskfile_completed;
		}

		public void GetImage(IDataListRow row, object data, out Image image, out Icon icon)
		{
			var fileItem = (FileListItem)row.Item;

			// Rows without a task file get neither image nor icon.
			if (fileItem.TaskFile != default(ITaskFile))
			{
				if (fileItem.TaskFile.IsFailed)
				{
					image = _failedBitmap;
				}
				else if (!fileItem.TaskFile.IsComplete)
				{
					image = _notCompletedBitmap;
				}
				else if (fileItem.TaskFile.Result.HasWarnings)
				{
					image = _warningBitmap;
				}
				else
				{
					image = _completedBitmap;
				}
				icon = null;
			}
			else
			{
				image = null;
				icon = null;
			}
		}
	}
}
