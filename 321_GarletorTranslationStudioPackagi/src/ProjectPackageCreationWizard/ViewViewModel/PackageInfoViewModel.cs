/*
 * Backs the wizard page where a package's name, comment, due date, manual task template and
 * assigned user are edited. LoadData stores the project and package data and copies their values
 * into the bindable properties. UpdateData checks the edited name and due date and, only when
 * every check passes, writes the values back to the package data. The two fields set by LoadData
 * are used by every other method, so LoadData must run before UpdateData, the fill methods or the
 * SelectedTask setter. The two commands open management dialogs and then rebuild the template or
 * user list.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard.ViewViewModel
{
    public class PackageInfoViewModel : ViewModelBase, IPackageInfoViewModel
    {
        /// <summary>
        /// Set only by LoadData; UpdateData may move this project's due date, and the fill methods
        /// read templates and users from its provider.
        /// </summary>
        private IProject _project;
        /// <summary>
        /// The package being edited, also set by LoadData. UpdateData writes into it, and the
        /// duplicate-name check skips this reference so the package does not clash with itself.
        /// </summary>
        private IProjectPackageData _packageData;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IPackagingService _packagingService;
        private readonly IMessageService _messageService;

        public PackageInfoViewModel(IProjectManagementService projectManagementService, IPackagingService packagingService,
            IMessageService messageService)
        {
            _projectManagementService = projectManagementService;
            _packagingService = packagingService;
            _messageService = messageService;
            OpenUsersWindowCommand = new RelayCommand(OnOpenUsersWindowCommand);
            OpenTasksWindowCommand = new RelayCommand(OnOpenTasksWindowCommand);
            IsInfoEnabled = true;
            // Both collections start empty here and are later cleared and refilled in place by the
            // fill methods, never replaced.
            Users = new ObservableCollection<IUser>();
            Tasks = new ObservableCollection<IManualTaskTemplate>();
        }

        /// <summary>
        /// Must be set before UpdateData runs, which reads its package list and asks it whether a
        /// package file with the name already exists.
        /// </summary>
        public ICreateProjectPackageWizardData Data { get; set; }

        public string Name
        {
            get { return Get(() => Name); }
            set { Set(() => Name, value); }
        }

        public IUser SelectedUser
        {
            get { return Get(() => SelectedUser); }
            set { Set(() => SelectedUser, value); }
        }

        public ObservableCollection<IUser> Users
        {
            get { return Get(() => Users); }
            set { Set(() => Users, value); }
        }

        public ICommand OpenUsersWindowCommand { get; set; }

        public IManualTaskTemplate SelectedTask
        {
            get { return Get(() => SelectedTask); }
            set
            {
                Set(() => SelectedTask, value);
                // Writes straight through to the package data, so any selection, including one
                // made by FillTemplatesComboBox, takes effect before UpdateData runs; this needs
                // LoadData to have set the package data.
                _packageData.ManualTaskTemplate = value;
            }
        }

        public ObservableCollection<IManualTaskTemplate> Tasks
        {
            get { return Get(() => Tasks); }
            set { Set(() => Tasks, value); }
        }

        public ICommand OpenTasksWindowCommand { get; set; }

        public bool AddDueDate
        {
            get { return Get(() => AddDueDate); }
            set { Set(() => AddDueDate, value); }
        }

        /// <summary>
        /// UpdateData takes only the day from DueDateDate and only the time of day from
        /// DueDateTime; LoadData gives both the same full value.
        /// </summary>
        public DateTime? DueDateDate
        {
            get { return Get(() => DueDateDate); }
            set { Set(() => DueDateDate, value); }
        }

        public DateTime? DueDateTime
        {
            get { return Get(() => DueDateTime); }
            set { Set(() => DueDateTime, value); }
        }

        public string PackageComment
        {
            get { return Get(() => PackageComment); }
            set { Set(() => PackageComment, value); }
        }

        public bool IsInfoEnabled
        {
            get { return Get(() => IsInfoEnabled); }
            set { Set(() => IsInfoEnabled, value); }
        }

        public bool UpdateData()
        {
            // An empty name is rejected first. The name is then checked as a file name with the
            // package extension appended, and the first offending character is added to the error.
            if (Name.Length == 0)
            {
                _messageService.ShowError(StringResources.PackageInfoControl_NoPackageName);
                return false;
            }
            string invalidChar;
            if (!Validation.IsValidFileName(Name + FileTypes.ProjectPackageFileExtension, out invalidChar))
            {
                _messageService.ShowError(StringResources.PackageInfoControl_PackageNameInvalid + " " + invalidChar);
                return false;
            }

            // Names are compared ignoring case against every other package in the wizard, so
            // "Pack" clashes with "pack"; the package being edited is skipped by reference.
            foreach (var package in Data.Packages)
            {
                if (package != _packageData && String.Compare(package.Name, Name, true) == 0)
                {
                    _messageService.ShowError(String.Format(StringResources.PackageInfoControl_PackageXExists, Name));
                    return false;
                }
            }

            // A package file already present under that name is refused with the same message.
            if (Data.PackageFileExists(Name))
            {
                _messageService.ShowError(String.Format(StringResources.PackageInfoControl_PackageXExists, Name));
                return false;
            }

            // MaxValue stands for no due date; it stays so when the box is unchecked or either
            // picker is empty.
            var newDueDate = DateTime.MaxValue;
            if (AddDueDate)
            {
                // A cleared date or time picker (null) is taken like MaxValue: no due date.
                if (DueDateDate.HasValue && DueDateTime.HasValue && DueDateDate != DateTime.MaxValue && DueDateTime != DateTime.MaxValue)
                {
                    // The day comes from the date picker and the hour, minute and second from the
                    // time picker, so a time of 14:30:45.500 gives 14:30:45 with the milliseconds
                    // dropped.
                    newDueDate = new DateTime(DueDateDate.Value.Year, DueDateDate.Value.Month, DueDateDate.Value.Day,
                        DueDateTime.Value.Hour, DueDateTime.Value.Minute, DueDateTime.Value.Second);
                    // A past due date unchecks the box, resets both pickers to the next 18:00 and
                    // fails; nothing is written to the package data.
                    if (DateTime.Now > newDueDate)
                    {
                        AddDueDate = false;
                        var date = DateTime.Now;
                        // Next 18:00: at 09:00 this is today's 18:00; at 19:10 today's 18:00 has
                        // passed, so one day is added.
                        var finalDate = new DateTime(date.Year, date.Month, date.Day, 18, 0, 0);
                        if (finalDate < date)
                            finalDate = finalDate + new TimeSpan(1, 0, 0, 0);
                        DueDateDate = finalDate;
                        DueDateTime = finalDate;
                        _messageService.ShowError(StringResources.PackageInfoControl_DueDatePast);
                        return false;
                    }
                    // A package due later than the project needs consent. Declining resets the
                    // pickers as for a past date but shows no error. Accepting moves the project's
                    // due date to the package's before the package data is written.
                    if (newDueDate > _project.DueDate)
                    {
                        if (_messageService.AskYesNoQuestion(StringResources.PackageInfoControl_DueDatePastProjectDueDateChange) != Buttons.Yes)
                        {
                            AddDueDate = false;
                            var date = DateTime.Now;
                            var finalDate = new DateTime(date.Year, date.Month, date.Day, 18, 0, 0);
                            if (finalDate < date)
                                finalDate = finalDate + new TimeSpan(1, 0, 0, 0);
                            DueDateDate = finalDate;
                            DueDateTime = finalDate;
                            return false;
                        }
                        _project.DueDate = newDueDate;
                    }
                }
            }

            // Reached only when all checks pass, so a failed call leaves the package data
            // unchanged, apart from the template the SelectedTask setter already wrote.
            _packageData.Name = Name;
            _packageData.Comment = PackageComment;
            _packageData.DueDate = newDueDate;
            _packageData.ManualTaskTemplate = SelectedTask;
            _packageData.AssignToUser = SelectedUser;

            return true;
        }

        public void LoadData(IProject project, IProjectPackageData packageData)
        {
            // Computed before the fields are replaced. The first load, or a package with a
            // different name, refreshes the properties; the same name keeps the user's pending
            // edits while the fields still take the new objects.
            var differEnough = _packageData == null || _packageData.Name != packageData.Name;

            _project = project;
            _packageData = packageData;

            if (!differEnough)
                return;

            // Null input disables the page and leaves the properties as they were.
            if (project == null || packageData == null)
            {
                IsInfoEnabled = false;
                return;
            }

            Name = _packageData.Name;
            PackageComment = _packageData.Comment;

            // A stored MaxValue means no due date: the box is unchecked and the pickers are
            // offered the next 18:00, computed as in UpdateData.
            if (_packageData.DueDate == DateTime.MaxValue)
            {
                AddDueDate = false;
                var date = DateTime.Now;
                var finalDate = new DateTime(date.Year, date.Month, date.Day, 18, 0, 0);
                if (finalDate < date)
                    finalDate = finalDate + new TimeSpan(1, 0, 0, 0);
                DueDateDate = finalDate;
                DueDateTime = finalDate;
            }
            else
            {
                AddDueDate = true;
                DueDateDate = _packageData.DueDate;
                DueDateTime = _packageData.DueDate;
            }

            // Templates are filled first; the users are then rebuilt with reset, so the package's
            // own assigned user is selected.
            FillTemplatesComboBox();
            FillUsersComboBox(true, null);
        }

        private void OnOpenUsersWindowCommand()
        {
            IUser newUser;
            // When the dialog reports no result the list is left untouched; otherwise the user it
            // returns is offered for selection without reset.
            if (!_projectManagementService.ShowManageUsersDialog(out newUser))
                return;

            FillUsersComboBox(false, newUser);
        }

        private void OnOpenTasksWindowCommand()
        {
            // The dialog may change the local templates, so the list is rebuilt afterward, keeping
            // the package's template if it is still present.
            _packagingService.ShowManualTaskTemplatesDialog();
            FillTemplatesComboBox();
        }

        private void FillTemplatesComboBox()
        {
            Tasks.Clear();
            var tasks = _project.ProjectsProvider.Workflow.GetLocalManualTaskTemplates();
            foreach (var task in tasks)
                Tasks.Add(task);

            // Falls back to the first template when the package's template is missing; through the
            // setter this also assigns that template to the package. An empty list leaves
            // SelectedTask as it was.
            if (_packageData.ManualTaskTemplate != null && Tasks.Contains(_packageData.ManualTaskTemplate))
                SelectedTask = _packageData.ManualTaskTemplate;
            else
            {
                if (Tasks.Count > 0)
                    SelectedTask = Tasks.First();
            }

        }

        private void FillUsersComboBox(bool reset, IUser selectedUser)
        {
            // A missing candidate, or the current user, is replaced by the present selection, so
            // choosing oneself in the dialog keeps the earlier choice.
            if (selectedUser == null || selectedUser.Equals(_project.ProjectsProvider.UserProvider.CurrentUser))
                selectedUser = SelectedUser;

            var selectedUserSet = false;
            Users.Clear();

            foreach (var user in _project.ProjectsProvider.UserProvider.Users)
            {
                // The current user is never listed, but the match test below still runs for every
                // user the provider returns.
                if (!user.Equals(_project.ProjectsProvider.UserProvider.CurrentUser))
                {
                    Users.Add(user);
                }

                if (selectedUser != null && selectedUser.Equals(user))
                    selectedUserSet = true;
            }

            // With reset, the package's stored user is selected as is. Otherwise the candidate is
            // selected only when the provider still lists it; if not, the selection stays
            // unchanged.
            if (reset)
                SelectedUser = _packageData.AssignToUser;
            else
            {
                if (selectedUserSet)
                    SelectedUser = selectedUser;
            }
        }
    }
}
