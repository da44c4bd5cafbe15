/*
 * Colours task rows in a data list: manual tasks that are not completed and whose due date has
 * passed get the overdue colour, and all other rows keep the base colour.
 */
using System;
using Garletor.Platform.UI.DataListControl;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Tasks.ModelItems;

namespace Garletor.TranslationStudio.Common.Tasks
{
	public class TaskRowFormatter : DataList.DefaultRowFormatter
	{
		public TaskRowFormatter(Garletor.Platform.UI.DataListControl.DataList list)
			: base(list)
		{
			this.HighlightOverdueTasks = true;
		}

		public bool HighlightOverdueTasks { get; set; }

		public override System.Drawing.Color GetForeColor(DataListRow row)
		{
			System.Drawing.Color color = base.GetForeColor(row);

			if (!this.HighlightOverdueTasks)
			{
				return color;
			}

			// The cast assumes each row's data object is a TaskListItem and throws otherwise.
			var item = (TaskListItem) row.DataObject.Obj;
			if (item.ManualTask != null && IsTaskOverdue(item.ManualTask))
			{ 
				color = Constants.OverDueColor;
			}

			return color;
		}

		private static bool IsTaskOverdue(IManualTask task)
		{
			return task.Status != TaskStatus.Completed && task.DueDate < DateTime.Now;
		}
	}
}
