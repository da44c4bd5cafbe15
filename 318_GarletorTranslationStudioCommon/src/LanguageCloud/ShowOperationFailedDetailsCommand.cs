/*
 * Notification link command that removes its notification and then passes the stored exception and
 * message to the exception handling service, which shows the details. Two constructors differ only
 * in where the message comes from.
 */
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using System;
using System.Drawing;

namespace Garletor.TranslationStudio.Common.LanguageCloud
{
	public class ShowOperationFailedDetailsCommand : INotificationCommand
	{
		private readonly Exception _exception;
		private readonly string _message;
		private Guid _notificationId;
		private readonly string _groupKey;
		private readonly IEventAggregator _eventAggregator;
		private readonly IExceptionHandlingService _exceptionHandlingService;

		/// <summary>
		/// The message is given separately, so the text shown need not match exception.Message.
		/// </summary>
		public ShowOperationFailedDetailsCommand(string message, Exception exception, string groupKey, Guid notificationId, IEventAggregator eventAggregator, IExceptionHandlingService exceptionHandlingService)
		{
			CommandText = StringResources.ErrorCommandTitle;
			CommandToolTip = StringResources.ErrorCommandTip;

			_message = message;
			_exception = exception;
			_groupKey = groupKey;
			_notificationId = notificationId;
			_eventAggregator = eventAggregator;
			_exceptionHandlingService = exceptionHandlingService;
		}

		/// <summary>
		/// Takes the message from exception.Message, so a null exception throws here, when the
		/// command is built.
		/// </summary>
		public ShowOperationFailedDetailsCommand(Exception exception, string groupKey, Guid notificationId, IEventAggregator eventAggregator, IExceptionHandlingService exceptionHandlingService)
		{
			CommandText = StringResources.ErrorCommandTitle;
			CommandToolTip = StringResources.ErrorCommandTip;

			_message = exception.Message;
			_exception = exception;
			_groupKey = groupKey;
			_notificationId = notificationId;
			_eventAggregator = eventAggregator;
			_exceptionHandlingService = exceptionHandlingService;
		}

		public event EventHandler CanExecuteChanged;

		public string CommandText { get; set; }
		public string CommandToolTip { get; set; }
		public Icon CommandIcon { get; set; }

		/// <summary>
		/// Always enabled.
		/// </summary>
		public bool CanExecute(object parameter)
		{
			return true;
		}

		/// <summary>
		/// The notification is removed before the exception is handled, so the notification is
		/// already gone while the details are shown.
		/// </summary>
		public void Execute(object parameter)
		{
			_eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(_groupKey, _notificationId));
			_exceptionHandlingService.HandleException(_exception, //Exception
				_message); //Message
		}
	}
}
