using System;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common
{
	/// <summary>
	/// Texts of a project's details as the project lists and details panes show them.
	/// </summary>
	public static class ProjectUtil
	{
		/// <summary>
		/// The project's status in words; a status that is not set reads as unknown.
		/// </summary>
		public static string FormatProjectStatus(IProject project)
		{
			switch (project.Status)
			{
				case ProjectStatus.Pending:
					return StringResources.ProjectStatus_Pending;
				case ProjectStatus.InProgress:
					return StringResources.ProjectStatus_InProgress;
				case ProjectStatus.Completed:
					return StringResources.ProjectStatus_Completed;
				case ProjectStatus.Archived:
					return StringResources.ProjectStatus_Archived;
				default:
					return StringResources.Unknown;
			}
		}

		/// <summary>
		/// Whether the project is past its due date and not yet completed or archived; a project with no due date
		/// (<see cref="DateTime.MaxValue"/>) never is.
		/// </summary>
		public static bool IsProjectOverdue(IProject project)
		{
			return project.DueDate != DateTime.MaxValue && project.DueDate < DateTime.Now
				&& project.Status != ProjectStatus.Completed && project.Status != ProjectStatus.Archived;
		}

		/// <summary>A project's customer by name; a project with no customer says so.</summary>
		public static string FormatCustomer(ICustomer customer)
		{
			return customer == null ? StringResources.Customer_None : customer.Name;
		}

		/// <summary>A due date as the lists show it; a date that is not set (<see cref="DateTime.MaxValue"/>) says so.</summary>
		public static string FormatDueDate(DateTime dueDate)
		{
			return dueDate == DateTime.MaxValue ? StringResources.FileListControl_DueDate_NotSet : DateTimeUtil.DateTimeToString(dueDate);
		}

		/// <summary>
		/// The icon of a task file's status by its key ("TaskAssigned", "TaskStarted", "TaskCompleted"), from the same
		/// file status icons as <see cref="ProjectServerIcons"/>; a key they don't hold gives null.
		/// </summary>
		public static System.Windows.Media.DrawingImage GetIcon(string status)
		{
			return ProjectServerIcons.GetIcon(status);
		}
	}
}
