/*
 * Starts from the users already assigned and the project's users. Adding moves a project user into
 * Users and removing takes one out. Every change of Users raises notifications for Users,
 * UsersCount and AvailableUsers, so the two lists stay complementary. The due date is edited as a
 * separate day and time behind a switch, and DueDate reads them back combined. Closing goes
 * through an action that SetWindow must set first; until then applying still fills SavedUsers, but
 * no window closes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Garletor.Platform.UI.Command;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Controls.WPF.ViewModel
{
    /// <summary>
    /// The users assigned to files in a phase, and the due date of the assignment: users are added from the
    /// project's users and removed; applying keeps the list in SavedUsers and closes the window with a positive result.
    /// </summary>
    public class AssignUsersToPhaseViewModel : IAssignUsersToPhaseViewModel, INotifyPropertyChanged
    {
        private readonly string _phase;
        private ObservableCollection<IUser> _users;
        private IUser _selectedUser;
        private IUser _selectedAvailableUser;
        private bool _isDueDateEnabled;
        private DateTime? _dueDateDate;
        private DateTime? _dueDateTime;
        // Closes the window with a result; set with the window, so that the model holds no window field of its own.
        private Action<bool> _closeWindow;

        public AssignUsersToPhaseViewModel(string phase, IEnumerable<IUser> assignedUsers, IEnumerable<IUser> projectUsers, DateTime? dueDate)
        {
            _phase = phase;
            // The given users are copied into a new collection, so adding and removing here leave
            // the caller's sequence unchanged.
            _users = new ObservableCollection<IUser>(assignedUsers);
            _users.CollectionChanged += (sender, args) => OnUsersChanged();
            ProjectUsers = projectUsers.ToList();
            // Stays empty unless changes are applied, so a cancelled dialog reports no users.
            SavedUsers = new List<IUser>();
            if (dueDate.HasValue)
            {
                // A stored due date is shown in local time; ToLocalTime treats a value of
                // unspecified kind as UTC. The time field keeps the whole local value, of which
                // DueDate uses only the time of day.
                var local = dueDate.Value.ToLocalTime();
                _isDueDateEnabled = true;
                _dueDateDate = local.Date;
                _dueDateTime = local;
            }

            ApplyChangesCommand = new RelayCommand(ApplyChanges);
            CancelCommand = new RelayCommand(() => Close(false));
            // Each command is enabled only while its selection is set. The selection setters call
            // InvalidateRequerySuggested so that WPF asks again.
            AddUserCommand = new RelayCommand(AddUser, () => SelectedAvailableUser != null);
            RemoveUserCommand = new RelayCommand(RemoveUser, () => SelectedUser != null);
            HelpCommand = new HelpCommand();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IList<IUser> SavedUsers { get; private set; }

        public ICommand ApplyChangesCommand { get; set; }

        public ICommand CancelCommand { get; set; }

        public ICommand AddUserCommand { get; set; }

        public ICommand HelpCommand { get; set; }

        public ICommand RemoveUserCommand { get; set; }

        public string WindowTitle => string.Format(StringResources.AssignUsersToPhase_WindowTitle, _phase);

        public ObservableCollection<IUser> Users
        {
            get => _users;
            set
            {
                // A null collection becomes an empty one, so Users is never null when
                // AvailableUsers and UsersCount read it.
                _users = value ?? new ObservableCollection<IUser>();
                _users.CollectionChanged += (sender, args) => OnUsersChanged();
                OnUsersChanged();
            }
        }

        /// <summary>
        /// The project's users; those not assigned yet can be added.
        /// </summary>
        public IList<IUser> ProjectUsers { get; }

        /// <summary>
        /// Recomputed on every read by comparing users with Contains; bindings see a new value only
        /// when OnUsersChanged announces it.
        /// </summary>
        public IEnumerable<IUser> AvailableUsers => ProjectUsers.Where(user => !Users.Contains(user)).ToList();

        public int UsersCount => Users.Count;

        public IUser SelectedUser
        {
            get => _selectedUser;
            set
            {
                _selectedUser = value;
                Notify(nameof(SelectedUser));
                CommandManager.InvalidateRequerySuggested();
            }
        }

        public IUser SelectedAvailableUser
        {
            get => _selectedAvailableUser;
            set
            {
                _selectedAvailableUser = value;
                Notify(nameof(SelectedAvailableUser));
                CommandManager.InvalidateRequerySuggested();
            }
        }

        public bool IsDueDateEnabled
        {
            get => _isDueDateEnabled;
            set
            {
                _isDueDateEnabled = value;
                // Only the first enabling without a day fills in a default of tomorrow at 17:00.
                // Disabling keeps the values, so enabling again restores them.
                if (value && _dueDateDate == null)
                {
                    _dueDateDate = DateTime.Today.AddDays(1);
                    _dueDateTime = DateTime.Today.AddDays(1).AddHours(17);
                }
                Notify(nameof(IsDueDateEnabled));
                Notify(nameof(DueDateDate));
                Notify(nameof(DueDateTime));
            }
        }

        /// <summary>
        /// The day of DueDateDate at the time of day of DueDateTime (midnight without one), while a due date is enabled.
        /// </summary>
        public DateTime? DueDate
        {
            get
            {
                if (!IsDueDateEnabled || DueDateDate == null)
                {
                    return null;
                }
                // For example, a day at midnight plus a time whose time of day is 09:30 gives that
                // day at 09:30. The result stays in local time.
                return DueDateDate.Value.Date + (DueDateTime?.TimeOfDay ?? TimeSpan.Zero);
            }
        }

        public DateTime? DueDateDate
        {
            get => _dueDateDate;
            set
            {
                _dueDateDate = value;
                Notify(nameof(DueDateDate));
            }
        }

        public DateTime? DueDateTime
        {
            get => _dueDateTime;
            set
            {
                _dueDateTime = value;
                Notify(nameof(DueDateTime));
            }
        }

        public void SetWindow(Window window)
        {
            _closeWindow = result =>
            {
                window.DialogResult = result;
                window.Close();
            };
        }

        private void AddUser()
        {
            // Checking Contains again keeps a user from being added twice, even if the command
            // runs without a requery.
            if (SelectedAvailableUser != null && !Users.Contains(SelectedAvailableUser))
            {
                Users.Add(SelectedAvailableUser);
                // Clearing the selection disables the add command until another user is picked.
                SelectedAvailableUser = null;
            }
        }

        private void RemoveUser()
        {
            if (SelectedUser != null)
            {
                Users.Remove(SelectedUser);
                SelectedUser = null;
            }
        }

        private void ApplyChanges()
        {
            // A snapshot of Users, so later edits of the collection do not reach SavedUsers.
            SavedUsers = Users.ToList();
            Close(true);
        }

        private void Close(bool result)
        {
            // Does nothing before SetWindow.
            _closeWindow?.Invoke(result);
        }

        private void OnUsersChanged()
        {
            Notify(nameof(Users));
            Notify(nameof(UsersCount));
            Notify(nameof(AvailableUsers));
        }

        private void Notify(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
