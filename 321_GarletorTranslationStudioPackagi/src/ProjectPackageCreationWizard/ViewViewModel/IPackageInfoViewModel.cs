/*
 * View model for the package details step. It holds the name, a comment, and an optional due date
 * split into separate date and time values. It also holds the selected user and manual task
 * template with their lists, plus commands that open their windows.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard.ViewViewModel
{
	public interface IPackageInfoViewModel : INotifyPropertyChanged
	{
		bool AddDueDate { get; set; }
		DateTime? DueDateDate { get; set; }
		DateTime? DueDateTime { get; set; }
		bool IsInfoEnabled { get; set; }
		string Name { get; set; }
		ICommand OpenTasksWindowCommand { get; set; }
		ICommand OpenUsersWindowCommand { get; set; }
		string PackageComment { get; set; }
		IManualTaskTemplate SelectedTask { get; set; }
		IUser SelectedUser { get; set; }
		ObservableCollection<IManualTaskTemplate> Tasks { get; set; }
		ObservableCollection<IUser> Users { get; set; }
		ICreateProjectPackageWizardData Data { get; set; }

		/// <summary>
		/// LoadData takes the project and the package to display, and UpdateData returns a bool
		/// that callers can check.
		/// </summary>
		void LoadData(IProject project, IProjectPackageData packageData);
		bool UpdateData();
	}
}
