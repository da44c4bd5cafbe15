/*
 * Keeps a single connectivity notification group current, reacting to connectivity status changes,
 * cloud error events and the first Studio window being created. Each time it builds a notification
 * for the new state and replaces the group's contents with it. Status-change and cloud-error
 * handlers move onto the Studio window's thread before updating. Going offline starts the
 * connection checker and shows a non-dismissable notification with a retry action. Coming back
 * online stops the checker and shows a dismissable online notification. Cloud errors get help or
 * logout links depending on error code and tenant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Account;
using Garletor.BestMatchServiceStudioIntegration.Common.Events;
using Garletor.TranslationStudio.LanguageCloud.Config;
using Garletor.Platform.Interfaces.Threading;
using Garletor.TranslationStudio.Common.LanguageCloud;
using IGroupNotification = Garletor.Desktop.Platform.Implementation.Notifications.Interfaces.IGroupNotification;
using INotification = Garletor.Desktop.Platform.Implementation.Notifications.Interfaces.INotification;
using EmptyCommand = Garletor.Desktop.Platform.Implementation.Notifications.Commands.EmptyCommand;
using INotificationCommand = Garletor.Desktop.Platform.Implementation.Notifications.Interfaces.INotificationCommand;
using Notifications = Garletor.Desktop.Platform.Implementation.Notifications.Model.Notifications;
using OnlineHelpCommand = Garletor.Desktop.Platform.Implementation.Notifications.Commands.OnlineHelpCommand;
using NotificationCommandData = Garletor.Desktop.Platform.Implementation.Notifications.Commands.NotificationCommandData;
using AddGroupNotificationEvent = Garletor.Desktop.Platform.Implementation.Notifications.Events.AddGroupNotificationEvent;
using RemoveNotificationFromNotificationGroupEvent = Garletor.Desktop.Platform.Implementation.Notifications.Events.RemoveNotificationFromNotificationGroupEvent;
using RemoveGroupNotificationEvent = Garletor.Desktop.Platform.Implementation.Notifications.Events.RemoveGroupNotificationEvent;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Implementation.Notifications.Model;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.LanguageCloud.Connectivity
{
	using Notifications = Garletor.Desktop.Platform.Implementation.Notifications.Model.Notifications;

	public class ConnectivityWatcher : IConnectivityWatcher
	{
		readonly IStudio _studio;
		readonly IStudioWindow _studioWindow;
		readonly INetworkConnectionChecker _networkConnectionChecker;
		/// <summary>
		/// Shared key of the group; clear actions and remove events use it to find this watcher's
		/// notifications.
		/// </summary>
		private const string ConnectivityGroupId = "ConnectivityGroupId";
		IGroupNotification _groupNotification;
		private const string ConnectionErrorOnlineHelpTopic = "Connection_Error";
		private const string InAppNotificationsOnlineHelpTopic = "InApp_Notifications";
		/// <summary>
		/// Online and cloud-error notifications reuse these per-instance ids, so their
		/// ClearNotificationAction and the logout cleanup can target them. Offline notifications
		/// get a fresh id each time.
		/// </summary>
		private readonly System.Guid OnlineNotificationId = System.Guid.NewGuid();
		private readonly System.Guid CloudErrorNotificationId = System.Guid.NewGuid();

		private readonly ILanguageCloudService _languageCloudService;
		private readonly IApiClientBuilder _apiClientBuilder;
		private readonly IConnectionChecker _connectionChecker;
		private readonly IJoinableTaskFactory _joinableTaskFactory;
		private readonly INetworkConnectivity _networkConnectivity;
		private readonly ILoggerFactory _loggerFactory;
		private readonly IEventAggregator _eventAggregator;

		public ConnectivityWatcher(IEventAggregator eventAggregator, IStudio studio, IStudioWindow studioWindow, INetworkConnectionChecker networkConnectionChecker, ILanguageCloudService languageCloudService, IApiClientBuilder apiClientBuilder, IConnectionChecker connectionChecker, IJoinableTaskFactory joinableTaskFactory, INetworkConnectivity networkConnectivity, ILoggerFactory loggerFactory)
		{
			_studio = studio;
			_studioWindow = studioWindow;
			_studio.WindowCreated += Studio_WindowCreated;
			_networkConnectionChecker = networkConnectionChecker;
			_eventAggregator = eventAggregator;
			_eventAggregator.GetEvent<StudioConnectivityStatusChanged>().Subscribe(OnStudioConnectivityStatusChanged);
			_eventAggregator.GetEvent<CloudErrorEvent>().Subscribe(OnCloudErrorEvent);

			_languageCloudService = languageCloudService;
			_apiClientBuilder = apiClientBuilder;
			_connectionChecker = connectionChecker;
			_joinableTaskFactory = joinableTaskFactory;
			_networkConnectivity = networkConnectivity;
			_loggerFactory = loggerFactory;
		}

		/// <summary>
		/// Created lazily on first use and then reused, so every notification from this watcher
		/// lands in the one group.
		/// </summary>
		public IGroupNotification GroupNotification => _groupNotification ?? (_groupNotification = new GroupNotification(ConnectivityGroupId)
		{
			Title = StringResources.Connectivity_GroupTitle,
			Action = new EmptyCommand()
		});


		public void CheckConnectivity()
		{
			// Compares the stored status with a fresh internet check that can only yield Online or
			// NoInternet. For example, a stored NoCloudService with internet present counts as a
			// change to Online, which shows the online notification and stops the checker.
			ConnectionStatusChanged(_networkConnectivity.Status,_networkConnectionChecker.HasInternetConnection() ? ConnectivityStatus.Online : ConnectivityStatus.NoInternet);
		}

		private void Studio_WindowCreated(object sender, EventArgs e)
		{
			// Handles only the first window creation; later windows do not repeat this startup
			// check.
			_studio.WindowCreated -= Studio_WindowCreated;

			var currentConnectivityStatus = _networkConnectivity.Status;

			// At startup only an offline state is reported; being online shows nothing.
			if (currentConnectivityStatus != ConnectivityStatus.Online)
			{
				var notification = CreateOfflineNotification(currentConnectivityStatus);
				UpdateNotification(notification);
			}
		}

		private void OnStudioConnectivityStatusChanged(StudioConnectivityStatusChanged newConnectivityStatus)
		{
			var newConnectionStatus = newConnectivityStatus.NewConnectivityStatus;
			var oldConnectionStatus = newConnectivityStatus.OldConnectivityStatus;

			// Status events may arrive on any thread, so the update is queued onto the window's
			// thread. A missing window is treated as needing no marshalling.
			if (_studioWindow?.InvokeRequired ?? false)
			{
				_studioWindow.BeginInvoke(new System.Action(() =>
				{
					ConnectionStatusChanged(oldConnectionStatus, newConnectionStatus);
				}));
			}
			else
			{
				ConnectionStatusChanged(oldConnectionStatus, newConnectionStatus);
			}
		}

		private void OnCloudErrorEvent(CloudErrorEvent cloudErrorEvent)
		{
			// Runs the update on the window's thread when called from another one.
			if (_studioWindow.InvokeRequired)
			{
				_studioWindow.BeginInvoke(new System.Action(() =>
				{
					CloudErrorEventOccured(cloudErrorEvent);
				}));
			}
			else
			{
				CloudErrorEventOccured(cloudErrorEvent);
			}
		}

		private void CloudErrorEventOccured(CloudErrorEvent cloudErrorEvent)
		{
			UpdateNotification(CreateCloudErrorNotification(cloudErrorEvent));
		}

		private void ConnectionStatusChanged(ConnectivityStatus oldStatus, ConnectivityStatus newStatus)
		{	
			var isNewStatusOnline = newStatus == ConnectivityStatus.Online;
			var wasStatusOnline = oldStatus == ConnectivityStatus.Online;
			var statusChanged = newStatus != oldStatus;

			// Traces: NoInternet to Online shows the online notification and stops the checker.
			// Online to NoCloudService, or NoInternet to NoCloudService, shows a new offline
			// notification and starts the checker. An unchanged status, whether offline or Online,
			// does nothing.
			if (!wasStatusOnline && isNewStatusOnline)
			{
				UpdateNotification(CreateOnlineNotification());
				_connectionChecker.Stop();
			}
			else if(!isNewStatusOnline && statusChanged)
			{
				var notification = CreateOfflineNotification(newStatus);
				UpdateNotification(notification);
				// Also started on a change between two offline statuses, for example NoInternet to
				// NoCloudService.
				_connectionChecker.Start();
			}
		}

		private INotification CreateOfflineNotification(ConnectivityStatus connectionStatus)
		{
			// The user cannot dismiss it; it stays until a later update replaces the group's
			// contents. The retry command is attached for every offline status.
			var notification = new Notifications
			{
				Id = System.Guid.NewGuid(),
				AllowsUserToDismiss = false,
				IsActionVisible = true,
				Action = new Garletor.TranslationStudio.Common.LanguageCloud.RetryConnectionCommand(_languageCloudService, _apiClientBuilder, _studioWindow, _loggerFactory.CreateLogger<Garletor.TranslationStudio.Common.LanguageCloud.RetryConnectionCommand>())
			};

			// Only NoInternet and NoCloudService fill in a title and details, so any other
			// non-online status keeps just the retry action. Only the cloud-unreachable case adds
			// a help link.
			switch (connectionStatus)
			{
				case ConnectivityStatus.NoInternet:
					notification.Title = StringResources.Connectivity_OfflineNotificationTitle_NoInternet;
					notification.AlwaysVisibleDetails = new List<string>
					{
						StringResources.Connectivity_OfflineNotificationDetails_NoInternet_Line1,
						StringResources.Connectivity_OfflineNotificationDetails_NoInternet_Line2
					};
					break;

				case ConnectivityStatus.NoCloudService:
					notification.Title = StringResources.Connectivity_OfflineNotificationTitle_CloudUnreachable;
					notification.AlwaysVisibleDetails = new List<string>
					{
						StringResources.Connectivity_OfflineNotificationDetails_CloudUnreachable_Line1,
						StringResources.Connectivity_OfflineNotificationDetails_CloudUnreachable_Line2
					};
					notification.IsLinkVisible = true;
					notification.LinkAction = new OnlineHelpCommand(ConnectionErrorOnlineHelpTopic)
					{
						CommandData = new NotificationCommandData
						{
							CommandText = StringResources.Connectivity_Help
						}
					};
					break;
			};

			return notification;
		}

		private INotification CreateOnlineNotification()
		{
			return new Notifications
			{
				Id = OnlineNotificationId,
				Title = StringResources.Connectivity_OnlineNotificationTitle,
				AlwaysVisibleDetails = new List<string>
				{
					StringResources.Connectivity_OnlineNotificationDetails
				},
				AllowsUserToDismiss = true,
				ClearNotificationAction = new ClearNotificationAction(ConnectivityGroupId, OnlineNotificationId)
			};
		}

		private INotification CreateCloudErrorNotification(CloudErrorEvent cloudErrorEvent)
		{
			var notification = new Notifications
			{
				Id = CloudErrorNotificationId,
				Title = StringResources.Connectivity_CloudErrorNotificationTitle,
				AlwaysVisibleDetails = new List<string>(),
				AllowsUserToDismiss = true,
				ClearNotificationAction = new ClearNotificationAction(ConnectivityGroupId, CloudErrorNotificationId)
			};

			// A concurrent-access error for the currently selected tenant replaces the generic
			// notification with one that offers logging out.
			if (cloudErrorEvent.TenantId == _languageCloudService.ApiContext.SelectedTenantId
				&& cloudErrorEvent.Error.Code == "ErrorCodeConcurrentAccess")
			{
				// AlwaysVisibleDetails uses a collection initializer without new, so the text is
				// added to the list the Notifications object already holds rather than replacing
				// it.
				notification = new Notifications
				{
					Id = CloudErrorNotificationId,
					Title = StringResources.Connectivity_CloudErrorNotificationTitle_NoSeatsAvailable,
					AlwaysVisibleDetails =
					{
					   StringResources.Connectivity_CloudError_NoSeatsAvailableDescription + System.Environment.NewLine
					},
					ClearNotificationAction = new ClearNotificationAction(ConnectivityGroupId, CloudErrorNotificationId),
					AllowsUserToDismiss = true,
					IsLinkVisible = true,
					LinkAction = new LogoutCommand(_languageCloudService, _joinableTaskFactory)
					{
						CommandData = new NotificationCommandData
						{
							CommandText = StringResources.Connectivity_Logout
						},
						Cleanup = () =>
						{
							// Runs as the logout command's cleanup, removing the no-seats
							// notification from the connectivity group by its fixed id.
							_eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(ConnectivityGroupId, CloudErrorNotificationId));
						}
					}
				};
			}
			else
			{
				// Other tenants' concurrent-access errors name that tenant's account, while
				// too-many-requests and URI-too-long show the server's message. Any other code
				// keeps the generic title with no details or link.
				switch (cloudErrorEvent.Error.Code)
				{
					case "ErrorCodeConcurrentAccess":
						// Matches the account by the tenant id carried in the error.
						var account = _languageCloudService.Accounts.SingleOrDefault(account => account.Id.Equals(cloudErrorEvent.TenantId));

						notification.Title = string.Format(StringResources.Connectivity_CloudErrorNotificationTitle_NoSeatsAvailableForCurrentTenant, account.Name);
						notification.AlwaysVisibleDetails.Add(string.Format(StringResources.Connectivity_CloudError_NoSeatsAvailableForCurrentTenantDescription, account.Name));
						notification.IsLinkVisible = true;
						notification.LinkAction = new OnlineHelpCommand(InAppNotificationsOnlineHelpTopic)
						{
							CommandData = new NotificationCommandData
							{
								CommandText = StringResources.Connectivity_Help
							}
						};
						break;
					case "ErrorCodeTooManyRequests":
					case "ErrorCodeUriTooLong":
						notification.Title = StringResources.Connectivity_CloudErrorNotificationTitle_InvalidRequest;
						notification.AlwaysVisibleDetails.Add(cloudErrorEvent.Error.Message);
						notification.IsLinkVisible = true;
						notification.LinkAction = new OnlineHelpCommand(InAppNotificationsOnlineHelpTopic)
						{
							CommandData = new NotificationCommandData
							{
								CommandText = StringResources.Connectivity_Help
							}
						};
						break;
				}
			}

			return notification;
		}

		private void UpdateNotification(INotification newNotification)
		{
			// Clearing the group and removing it before re-adding keeps at most one notification
			// in it, so the newest replaces whatever was shown.
			ClearNotificationGroup();

			GroupNotification.Notifications.Add(newNotification);
			// Publishes the same group object each time, now holding only the new notification.
			_eventAggregator.Publish(new AddGroupNotificationEvent(GroupNotification));
		}

		private void ClearNotificationGroup()
		{
			GroupNotification.Notifications.Clear();
			// Published before the add in UpdateNotification, so listeners drop the old group
			// before receiving the refreshed one.
			_eventAggregator.Publish(new RemoveGroupNotificationEvent(ConnectivityGroupId));
		}
	}
}
