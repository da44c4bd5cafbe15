/*
 * Turns studio connectivity changes and cloud error events into one in-app group notification, and
 * starts or stops the connection checker. The constructor subscribes to both events and to the
 * first window's creation. Both event handlers move their work onto the active window's thread
 * when it needs invoking. Every notification goes through UpdateNotification, which first clears
 * the group, so the group holds one notification at a time. A concurrent-access error for the
 * selected tenant shows a yes/no warning that can log the user out, instead of a notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Events;
using Garletor.BestMatchServiceStudioIntegration.Common.Identity;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Implementation.Notifications.Model;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.TranslationStudio.Application.Connectivity
{
	public class ConnectivityWatcher : IConnectivityWatcher
	{
		private readonly IStudio _studio;
		private readonly INetworkConnectionChecker _networkConnectionChecker;
		/// <summary>
		/// Created once per instance so the online and cloud error notifications keep fixed ids.
		/// Their ClearNotificationActions refer to these ids. Offline notifications instead get a
		/// new Guid each time.
		/// </summary>
		private readonly Guid OnlineNotificationId = Guid.NewGuid();
		private readonly Guid CloudErrorNotificationId = Guid.NewGuid();

		private const string ConnectivityGroupId = "ConnectivityGroupId";
		private IGroupNotification _groupNotification;

		public IEventAggregator EventAggregator { get; }

		private const string ConnectionErrorOnlineHelpTopic = "Connection_Error";
		private const string InAppNotificationsOnlineHelpTopic = "InApp_Notifications";

		private readonly ILanguageCloudService _languageCloudService;
		private readonly IApiClientBuilder _apiClientBuilder;
		private readonly IConnectionChecker _connectionChecker;
		private readonly IMessageService _messageService;

		/// <summary>
		/// Set while the concurrent-access warning is open, so a further such event arriving in the
		/// meantime returns without opening a second warning.
		/// </summary>
		private bool _messageBoxIsOpen;

		public IGroupNotification GroupNotification
		{
			get
			{
				// Created on first access and then reused. UpdateNotification clears and refills
				// its Notifications list.
				return _groupNotification ??= new GroupNotification(ConnectivityGroupId)
				{
					Title = StringResources.Connectivity_GroupTitle,
					Action = new EmptyCommand()
				};
			}
		}

		public ConnectivityWatcher(IEventAggregator eventAggregator, IStudio studio, INetworkConnectionChecker networkConnectionChecker, ILanguageCloudService languageCloudService, IApiClientBuilder apiClientBuilder, IConnectionChecker connectionChecker, IMessageService messageService)
		{
			_studio = studio;
			_studio.WindowCreated += Studio_WindowCreated;
			_networkConnectionChecker = networkConnectionChecker;

			EventAggregator = eventAggregator;
			EventAggregator.GetEvent<StudioConnectivityStatusChanged>().Subscribe(OnStudioConnectivityStatusChanged);
			EventAggregator.GetEvent<CloudErrorEvent>().Subscribe(OnCloudErrorEvent);

			_languageCloudService = languageCloudService;
			_apiClientBuilder = apiClientBuilder;
			_connectionChecker = connectionChecker;
			_messageService = messageService;
		}

		public void CheckConnectivity()
		{
			// Passes the studio's current status as the old status and the local internet check as
			// the new one. For example, if the studio is CloudUnreachable and the internet is
			// reachable, the new status is Connected, so the online notification shows and the
			// checker stops. This path never produces CloudUnreachable as the new status.
			ConnectionStatusChanged(_studio.NetworkConnectivity.Status, _networkConnectionChecker.HasInternetConnection()
				? ConnectivityStatus.Connected
				: ConnectivityStatus.NoInternetConnection);
		}

		private void Studio_WindowCreated(IStudioWindow window)
		{
			// Unsubscribes at once so that only the first window created triggers this check.
			_studio.WindowCreated -= Studio_WindowCreated;

			var status = _studio.NetworkConnectivity.Status;
			// An offline status at window creation shows the offline notification but does not
			// start the connection checker. Only ConnectionStatusChanged starts it.
			if (status != ConnectivityStatus.Connected)
			{
				var notification = CreateOfflineNotification(status);
				UpdateNotification(notification);
			}
		}

		private void OnStudioConnectivityStatusChanged(StudioConnectivityStatusChanged newConnectivityStatus)
		{
			var newConnectionStatus = newConnectivityStatus.NewConnectivityStatus;
			var oldConnectionStatus = newConnectivityStatus.OldConnectivityStatus;

			// With no active window, the null-conditional yields null, which becomes false, so the
			// handler runs on the calling thread.
			if (_studio.ActiveWindow?.InvokeRequired ?? false)
			{
				_studio.ActiveWindow.BeginInvoke((Action) (() => ConnectionStatusChanged(oldConnectionStatus, newConnectionStatus)));
			}
			else
			{
				ConnectionStatusChanged(oldConnectionStatus, newConnectionStatus);
			}
		}

		private void OnCloudErrorEvent(CloudErrorEvent cloudErrorEvent)
		{
			if (_studio.ActiveWindow?.InvokeRequired ?? false)
			{
				_studio.ActiveWindow.BeginInvoke((Action)(() => CloudErrorEventOccured(cloudErrorEvent)));
			}
			else
			{
				CloudErrorEventOccured(cloudErrorEvent);
			}
		}

		private void CloudErrorEventOccured(CloudErrorEvent cloudErrorEvent)
		{
			// Only a concurrent-access error for the currently selected tenant opens the warning.
			// The same code for another tenant goes to the notification path, which names that
			// tenant's account.
			if (cloudErrorEvent.TenantId == _languageCloudService.ApiContext.SelectedTenantId &&
			    cloudErrorEvent.Error.Code == "ErrorCodeConcurrentAccess")
			{
				if (_messageBoxIsOpen)
				{
					return;
				}

				_messageBoxIsOpen = true;
				// Answering Yes logs out. Either answer clears the flag afterwards.
				if (_messageService.ShowYesNoWarning(StringResources.Connectivity_CloudError_NoSeatsAvailableDescription,
					    StringResources.Connectivity_CloudErrorNotificationTitle_NoSeatsAvailable) == Buttons.Yes)
				{
					_languageCloudService.Logout();
				}
				_messageBoxIsOpen = false;
			}
			else
			{
				UpdateNotification(CreateCloudErrorNotification(cloudErrorEvent));
			}
		}

		private void ConnectionStatusChanged(ConnectivityStatus oldStatus, ConnectivityStatus newStatus)
		{
			var newStatusIsConnected = newStatus == ConnectivityStatus.Connected;
			var oldStatusIsConnected = oldStatus == ConnectivityStatus.Connected;
			var hasMoved = newStatus != oldStatus;

			// Any move from a non-connected status to Connected, for example NoInternetConnection
			// to Connected, replaces the group's notification with the online one and stops the
			// checker.
			if (!oldStatusIsConnected && newStatusIsConnected)
			{
				var notification = CreateOnlineNotification();
				UpdateNotification(notification);

				_connectionChecker.Stop();
			}
			else if (!newStatusIsConnected && hasMoved)
			{
				// Reached only when the new status is not Connected and differs from the old one.
				// For example, NoInternetConnection to CloudUnreachable swaps the offline text and
				// calls Start again. A repeated status, such as Connected to Connected, does
				// nothing.
				var notification = CreateOfflineNotification(newStatus);
				UpdateNotification(notification);

				_connectionChecker.Start();
			}
		}

		private INotification CreateOfflineNotification(ConnectivityStatus connectionStatus)
		{
			// The user cannot dismiss an offline notification. Its action retries the connection
			// through a StudioBFF client built here.
			var notification = new Garletor.Desktop.Platform.Implementation.Notifications.Model.Notifications
			{
				Id = Guid.NewGuid(),
				AllowsUserToDismiss = false,
				IsActionVisible = true,
				Action = new RetryConnectionCommand(_apiClientBuilder.Build<Garletor.ApiClientSdk.StudioBFF.StudioBFFService>())
			};

			// Title and details are set only for the two offline statuses. Only CloudUnreachable
			// adds the connection-error help link.
			switch (connectionStatus)
			{
				case ConnectivityStatus.NoInternetConnection:
					notification.Title = StringResources.Connectivity_OfflineNotificationTitle_NoInternet;
					notification.AlwaysVisibleDetails = new List<string>
					{
						StringResources.Connectivity_OfflineNotificationDetails_NoInternet_Line1,
						StringResources.Connectivity_OfflineNotificationDetails_NoInternet_Line2
					};
					break;
				case ConnectivityStatus.CloudUnreachable:
					notification.Title = StringResources.Connectivity_OfflineNotificationTitle_CloudUnreachable;
					notification.AlwaysVisibleDetails = new List<string>
					{
						StringResources.Connectivity_OfflineNotificationDetails_CloudUnreachable_Line1,
						StringResources.Connectivity_OfflineNotificationDetails_CloudUnreachable_Line2
					};
					notification.IsLinkVisible = true;
					notification.LinkAction = new OnlineHelpCommand(ConnectionErrorOnlineHelpTopic)
					{
						CommandText = StringResources.Connectivity_Help
					};
					break;
			}

			return notification;
		}

		private INotification CreateOnlineNotification()
		{
			return new Garletor.Desktop.Platform.Implementation.Notifications.Model.Notifications
			{
				Id = OnlineNotificationId,
				Title = StringResources.Connectivity_OnlineNotificationTitle,
				AlwaysVisibleDetails = new List<string> { StringResources.Connectivity_OnlineNotificationDetails },
				AllowsUserToDismiss = true,
				ClearNotificationAction = new ClearNotificationAction(ConnectivityGroupId, OnlineNotificationId)
			};
		}

		private INotification CreateCloudErrorNotification(CloudErrorEvent cloudErrorEvent)
		{
			var notification = new Garletor.Desktop.Platform.Implementation.Notifications.Model.Notifications
			{
				Id = CloudErrorNotificationId,
				Title = StringResources.Connectivity_CloudErrorNotificationTitle,
				AlwaysVisibleDetails = new List<string>(),
				AllowsUserToDismiss = true,
				ClearNotificationAction = new ClearNotificationAction(ConnectivityGroupId, CloudErrorNotificationId)
			};

			// Error codes other than the three listed keep the generic title and an empty details
			// list.
			switch (cloudErrorEvent.Error.Code)
			{
				case "ErrorCodeConcurrentAccess":
					{
						// Finds the account whose Id equals the event's tenant, so its name can
						// appear in the title and the description.
						var account = _languageCloudService.Accounts.SingleOrDefault(account => account.Id.Equals(cloudErrorEvent.TenantId));
						notification.Title = string.Format(
							StringResources.Connectivity_CloudErrorNotificationTitle_NoSeatsAvailableForCurrentTenant,
							account.Name);
						notification.AlwaysVisibleDetails.Add(string.Format(
							StringResources.Connectivity_CloudError__NoSeatsAvailableForCurrentTenantDescription,
							account.Name));
						notification.IsLinkVisible = true;
						notification.LinkAction = new OnlineHelpCommand(InAppNotificationsOnlineHelpTopic)
						{
							CommandText = StringResources.Connectivity_Help
						};
						break;
					}
				// Both codes share the invalid-request title and show the error's own message as
				// the detail.
				case "ErrorCodeTooManyRequests":
				case "ErrorCodeUriTooLong":
					notification.Title = StringResources.Connectivity_CloudErrorNotificationTitle_InvalidRequest;
					notification.AlwaysVisibleDetails.Add(cloudErrorEvent.Error.Message);
					notification.IsLinkVisible = true;
					notification.LinkAction = new OnlineHelpCommand(InAppNotificationsOnlineHelpTopic)
					{
						CommandText = StringResources.Connectivity_Help
					};
					break;
			}

			return notification;
		}

		private void UpdateNotification(INotification newNotification)
		{
			// Clearing publishes a remove event for the group before the add below, so the group
			// is republished holding only the new notification.
			ClearNotificationGroup();
			GroupNotification.Notifications.Add(newNotification);
			EventAggregator.Publish(new AddGroupNotificationEvent(GroupNotification));
		}

		private void ClearNotificationGroup()
		{
			GroupNotification.Notifications.Clear();
			EventAggregator.Publish(new RemoveGroupNotificationEvent(ConnectivityGroupId));
		}
	}
}
