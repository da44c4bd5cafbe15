using System.Linq;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Implementation.Notifications.Model;
using Garletor.Desktop.Platform.Implementation.Notifications.ViewModel;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Events;
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Microsoft.IdentityModel.Tokens;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;
using System.Collections.Generic;

namespace MideLix.ProjectManagement.UI.ViewModel.Notifications
{
	/// <summary>
	/// Shows notifications for the selected project, marks them read when the expander opens, and
	/// keeps a per-project flag that drives the notification icon.
	/// </summary>
	public class NotificationsViewModel : ViewModelBase, INotificationsViewModel, IDisposable
	{
		private Garletor.ProjectApi.IProject _project;
		private readonly IDisposable _isNotificationsVisisbleEvent;
		private readonly IDisposable _hasNotificationsEvent;
		private readonly IDisposable _onSelectedProjectChangedEvent;
		private readonly IDisposable _showNotificationsEvent;
		private readonly IEventAggregator _eventAggregator;
		private readonly IManagerCommandsService _managerCommandsService;
		private readonly INotificationsService _notificationsService;
		private readonly Garletor.Desktop.Platform.IStudio _studio;

		/// <summary>
		/// Per project Guid: true while the project has unread notifications;
		/// UpdateNotificationIconState reads the current project's entry.
		/// </summary>
		private readonly Dictionary<Guid, bool> _projectHasNotifications = new Dictionary<Guid, bool>();

		public NotificationsViewModel(IEventAggregator eventAggregator, IManagerCommandsService managerCommandsService, INotificationsService notificationsService, 
			Garletor.Desktop.Platform.IStudio studio)
		{
			_isNotificationsVisisbleEvent = eventAggregator.GetEvent<NotificationsExpanderSelectedEvent>().Subscribe(OnNotificationsExpandedEvent);
			_hasNotificationsEvent = eventAggregator.GetEvent<HasNotificationsEvent>().Subscribe(OnHasNotificationsEvent);
			_onSelectedProjectChangedEvent = eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectChanged);
			GotFocusCommand = new DelegateCommand(OnGotFocus);
			_eventAggregator = eventAggregator;
			_managerCommandsService = managerCommandsService;
			_notificationsService = notificationsService;
			_studio = studio;
			NotificationsBaseViewModel = new Garletor.Desktop.Platform.Implementation.Notifications.ViewModel.NotificationsViewModel(new ObservableCollection<IGroupNotification>());
		}

		public DelegateCommand GotFocusCommand { get; private set; }

		public bool IsSupportedProject => _managerCommandsService.IsProjectSupported(_project);

		private void OnHasNotificationsEvent(HasNotificationsEvent e)
		{
			var projectId = e.ProjectId;
			// Equals on a nullable Guid is false when no project is selected yet, so events
			// arriving before a selection go to the else branch.
			if (projectId.Equals(_project?.Guid))
			{
				Show(e.Notifications);
				_projectHasNotifications[_project.Guid] = true;
				
				// a new notification arrived for the current project; if the expander is open, publish its state
				// so that the notification icon is removed
				if (IsNotificationsExpanded)
				{
					_eventAggregator.Publish(new NotificationsExpanderSelectedEvent(_project.Guid, true));
				}
			}
			else
			{
				// Events for other projects record false, so switching to such a project shows no
				// icon until LoadExistingNotifications recomputes it.
				_projectHasNotifications[e.ProjectId] = false;
			}

			UpdateNotificationIconState();
		}

		private void Show(ObservableCollection<IGroupNotification> notification)
		{
			// Events can arrive off the UI thread; bound collections must be replaced on the
			// active window's thread, so the call is re-posted there.
			if (_studio.ActiveWindow.InvokeRequired)
			{
				_studio.ActiveWindow.BeginInvoke(new MethodInvoker(() => { Show(notification); }));
			}
			else
			{
				NotificationsBaseViewModel.GroupNotifications = notification;
				NotificationsBaseViewModel.Refresh();
			}
		}

		public Garletor.Desktop.Platform.Implementation.Notifications.ViewModel.NotificationsViewModel NotificationsBaseViewModel
		{
			get => Get(() => NotificationsBaseViewModel);
			set => Set(() => NotificationsBaseViewModel, value);
		}

		public bool IsNotificationsExpanded
		{
			get => Get(() => IsNotificationsExpanded);
			set => Set(() => IsNotificationsExpanded, value);
		}

		public bool HasNotifications
		{
			get => Get(() => HasNotifications);
			set => Set(() => HasNotifications, value);
		}

		private void OnNotificationsExpandedEvent(NotificationsExpanderSelectedEvent e)
		{
			// IsSupportedProject reads _project, so an expander event before any project is
			// selected depends on IsProjectSupported accepting null.
			if (IsSupportedProject)
			{
				if (e.ProjectId.Equals(_project.Guid))
				{
					// Opening the panel counts as reading everything shown: the flag is cleared
					// and each notification is marked read before the icon is updated.
					_projectHasNotifications[_project.Guid] = false;
					foreach (var groupNotification in NotificationsBaseViewModel.GroupNotifications)
					{
						foreach (var notification in groupNotification.Notifications)
						{
							notification.IsRead = true;
						}
					}

					NotificationsBaseViewModel.Refresh();
					IsNotificationsExpanded = e.IsVisible;
					UpdateNotificationIconState();
				}
			}
		}

		private void OnSelectedProjectChanged(SelectedProjectChangedEvent projectChangedEvent)
		{
			// Only the first selected project is tracked; with several selected, the rest are
			// ignored, and an empty selection makes First throw.
			_project = projectChangedEvent.SelectedProjects.First();

			LoadExistingNotifications();
			UpdateNotificationIconState();
			
			// If the panel is already open when the project changes, republishing the expander
			// event marks the new project's notifications as read.
			if (IsNotificationsExpanded)
			{
				_eventAggregator.Publish(new NotificationsExpanderSelectedEvent(_project.Guid, true));
			}
		}

		private void OnGotFocus()
		{
			_eventAggregator.Publish(new NotificationsExpanderButtonSelectedEvent(_project.Guid, IsNotificationsExpanded));
		}

		private void LoadExistingNotifications()
		{
			var notificationsModel = new ObservableCollection<IGroupNotification>();
			
			// Rebuilds groups holding only notifications owned by the current project, keeping the
			// key, title and action of the source group; groups with none are dropped.
			foreach (var groupNotification in _notificationsService.GroupNotifications)
			{
				var notifications = new ObservableCollection<INotification>();
				foreach (var notification in groupNotification.Notifications)
				{
					if (notification.Owner.Equals(_project.Guid))
					{
						notifications.Add(notification);
					}
				}
				if (notifications.IsNullOrEmpty() == false)
				{
					var notificationsGroup = new GroupNotification(groupNotification.Key)
					{
						Action = groupNotification.Action,
						Title = groupNotification.Title,
						IsActionVisible = groupNotification.IsActionVisible,
						Notifications = notifications
					};
					
					notificationsModel.Add(notificationsGroup);
				}
			}

			Show(notificationsModel);

			// Every kept notification already has this owner, so this is true exactly when at
			// least one kept notification is still unread.
			var hasNotifications = notificationsModel.SelectMany(g => g.Notifications).Any(n => n.Owner == _project.Guid && !n.IsRead);
			_projectHasNotifications[_project.Guid] = hasNotifications;
		}

		private void UpdateNotificationIconState()
		{
			if (_project != null && _projectHasNotifications.ContainsKey(_project.Guid) && _projectHasNotifications[_project.Guid])
			{
				HasNotifications = true;
			}
			else
			{
				HasNotifications = false;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			_isNotificationsVisisbleEvent.Dispose();
			_hasNotificationsEvent.Dispose();
			_onSelectedProjectChangedEvent.Dispose();
			// _showNotificationsEvent is never assigned in this class, hence the null-conditional.
			_showNotificationsEvent?.Dispose();
			_projectHasNotifications.Clear();
		}
	}
}
