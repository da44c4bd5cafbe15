/*
 * Edits the users and due date of a project assignment keyed by language and phase. The selected
 * flag comes from the view and the phase from ProjectPhaseChangedMessage. Once both are known, the
 * matching assignment in Assignments becomes current, and it is created and appended if absent.
 * Until then, edits go to an initial assignment that is not in the list. DueDate and DueTime share
 * one stored DateTime: one sets the day and the other the time of day.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Platform.UI;
using Garletor.Platform.UI.FlagsControls;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Messages;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Models;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Mvvm;
using IFlag = Garletor.Desktop.Common.IFlag;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.ViewModels
{
    public class ProjectAssignmentsViewModel: ObservableObject
    {
        private readonly IMessenger _messenger;

        private FlagsList _flags;
        private Flag _selectedFlag;
        private string _selectedPhase;
        private string _server;
        private bool _showDueDate;
        private ObservableCollection<ProjectAssignment> _assignments;
        private ProjectAssignment _currentAssignment;

        public ProjectAssignmentsViewModel()
            : this(ServiceLocator.Default.Resolve<IMessenger>())
        {
        }

        public ProjectAssignmentsViewModel(IMessenger messenger)
        {
            // Without a messenger, a NullMessenger is used, so registration below needs no null
            // check.
            _messenger = messenger ?? new NullMessenger();
            _flags = new FlagsList();
            _assignments = new ObservableCollection<ProjectAssignment>();
            // Initial current assignment with empty language and phase. It is never added to
            // Assignments, so edits made before a flag and a phase are chosen stay only here.
            _currentAssignment = new ProjectAssignment(string.Empty, string.Empty);

            RegisterForProjectPhaseChangeMessage();
        }

        public string Server
        {
            get => _server;
            set => SetProperty(ref _server, AdjustSchema(value), nameof(Server));
        }

        public bool IsEnabled => _selectedFlag != null && _selectedPhase != null;

        public IEnumerable<IFlag> Flags
        {
            get => _flags;
            set => SetProperty(ref _flags, new FlagsList(value), nameof(Flags));
        }

        public Flag SelectedFlag
        {
            get => _selectedFlag;
            set
            {
                SetProperty(ref _selectedFlag, value, nameof(SelectedFlag));
                UpdateSelectedUsersIds();
            }
        }

        public ObservableCollection<ProjectAssignment> Assignments
        {
            get => _assignments;
            set
            {
                // Replacing the collection looks up the current assignment again in the new list.
                SetProperty(ref _assignments, value, nameof(Assignments));
                UpdateSelectedUsersIds();
            }
        }

        public ObservableCollection<string> SelectedUsersIds
        {
            get => _currentAssignment.UsersIds;
            set
            {
                _currentAssignment.UsersIds = value;
                OnPropertyChanged(nameof(SelectedUsersIds));
            }
        }

        public bool ShowDueDate
        {
            get => _showDueDate;
            set => SetProperty(ref _showDueDate, value, nameof(ShowDueDate));
        }

        public DateTime? DueDate
        {
            get => _currentAssignment.DueDate;
            set
            {
                // Clearing the date clears the whole value. A new date keeps the stored hour,
                // minute and second, or is taken as given when nothing was stored.
                _currentAssignment.DueDate = value == null ? null : ChangeTime(value, _currentAssignment.DueDate);
                SendDueDateTimeChangedNotifications();
            }
        }

        public DateTime? DueTime
        {
            get => _currentAssignment.DueDate;
            set
            {
                // Keeps the stored day and takes the new value's hour, minute and second. With no
                // stored value the time is used whole, and a null time leaves the stored value
                // unchanged.
                _currentAssignment.DueDate = ChangeTime(_currentAssignment.DueDate, value);
                SendDueDateTimeChangedNotifications();
            }
        }

        private void UpdateSelectedUsersIds()
        {
            // Needs both a flag and a phase; until then the current assignment stays as it is.
            if (!IsEnabled)
            {
                return;
            }
            _currentAssignment = FindOrCreateAssignment(_selectedFlag, _selectedPhase);
            SendChangedNotifications();
        }

        private void SendChangedNotifications()
        {
            OnPropertyChanged(nameof(SelectedUsersIds));
            SendDueDateTimeChangedNotifications();
        }

        private void SendDueDateTimeChangedNotifications()
        {
            OnPropertyChanged(nameof(DueDate));
            OnPropertyChanged(nameof(DueTime));
        }

        private ProjectAssignment FindOrCreateAssignment(Flag value, string phase)
        {
            // Language codes compare case-insensitively through ToLower, and phase names compare
            // exactly. A new assignment is appended to Assignments, which raises its collection
            // change.
            var assignment = _assignments.FirstOrDefault(a =>
                a.LanguageIsoCode.ToLower() == value.IsoCode.ToLower() && a.ProjectPhase == phase);
            if (assignment == null)
            {
                assignment = new ProjectAssignment(value.IsoCode, phase);
                _assignments.Add(assignment);
            }
            return assignment;
        }

        private void RegisterForProjectPhaseChangeMessage()
        {
            _messenger.Register<ProjectPhaseChangedMessage>(OnProjectPhaseChanged);
        }

        private void OnProjectPhaseChanged(ProjectPhaseChangedMessage p)
        {
            // The phase is set only by this message; no public property sets it.
            _selectedPhase = p.NewPhaseName;
            UpdateSelectedUsersIds();
        }

        private static string AdjustSchema(string server)
        {
            if (string.IsNullOrEmpty(server))
            {
                return server;
            }
            var isHttps = server.Contains("https://");
            return new UriBuilder(server) {Scheme = isHttps ? Uri.UriSchemeHttps : Uri.UriSchemeHttp}.ToString();
        }

        private static DateTime? ChangeTime(DateTime? date, DateTime? time)
        {
            // When one part is missing, the other is returned as it is; when both are null the
            // result is null.
            if (date != null && time != null)
            {
                return ChangeTime(date.Value, time.Value);
            }
            if (date == null)
            {
                return time;
            }
            return date;
        }

        /// <summary>
        /// The result has no milliseconds, and this DateTime constructor gives it
        /// DateTimeKind.Unspecified.
        /// </summary>
        public static DateTime ChangeTime(DateTime date, DateTime time)
        {
            return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second);
        }
    }
}
