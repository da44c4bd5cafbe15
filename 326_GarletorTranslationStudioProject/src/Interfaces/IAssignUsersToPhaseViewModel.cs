/*
 * Contract for the assign-users dialog's view model. It has apply, cancel, add, remove and help
 * commands, and an editable Users collection with a selected user. A due date can be switched on,
 * with separately settable date and time parts. DueDate itself is read-only, and SetWindow hands
 * over the hosting Window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Interfaces
{
	public interface IAssignUsersToPhaseViewModel
	{
		IList<IUser> SavedUsers { get; }

		ICommand ApplyChangesCommand { get; set; }

		ICommand CancelCommand { get; set; }

		ICommand AddUserCommand { get; set; }

		ICommand HelpCommand { get; set; }

		ICommand RemoveUserCommand { get; set; }

		string WindowTitle { get; }

		System.Collections.ObjectModel.ObservableCollection<IUser> Users { get; set; }

		int UsersCount { get; }

		IUser SelectedUser { get; set; }

		bool IsDueDateEnabled { get; set; }

		DateTime? DueDate { get; }

		DateTime? DueDateDate { get; set; }

		DateTime? DueDateTime { get; set; }

		void SetWindow(Window window);
	}
}
