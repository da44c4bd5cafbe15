/*
 * Notification button command that opens a given path and then removes its own notification from
 * the group. Its label and tooltip both come from one resource string, and it can always be
 * executed.
 */
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using System;
using System.Diagnostics;
using System.Drawing;

namespace Garletor.TranslationStudio.Common.LanguageCloud
{
	class OpenFolderCommand : INotificationCommand
	{
		private Guid _notificationId;
		private readonly string _groupKey;
		private readonly IEventAggregator _eventAggregator;
		private readonly string _path;

		public OpenFolderCommand(string groupKey, Guid notificationId, IEventAggregator eventAggregator, string path)
		{
			CommandText = StringResources.OpenFolderButtonDescription;
			CommandToolTip = StringResources.OpenFolderButtonDescription;

			_groupKey = groupKey;
			_notificationId = notificationId;
			_eventAggregator = eventAggregator;
			_path = path;
		}

		/// <summary>
		/// Always returns true, so the button is never disabled.
		/// </summary>
		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void Execute(object parameter)
		{
			// Process.Start with a single string starts the path as a document or program name, so
			// a folder path opens it in the system shell.
			Process.Start(_path);
			// Runs after the folder is opened, so the notification goes away once it has been
			// used.
			_eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(_groupKey, _notificationId));
		}

		public event EventHandler CanExecuteChanged;

		public string CommandText { get; set; }
		public string CommandToolTip { get; set; }
		public Icon CommandIcon { get; set; }
	}
}
