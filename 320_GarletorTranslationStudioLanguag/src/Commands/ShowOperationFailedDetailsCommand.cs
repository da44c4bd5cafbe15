/*
 * A notification command that shows the exception of a failed operation. When run, it first
 * removes its own notification from its group by publishing an event, then passes the exception to
 * the exception handling service. One constructor takes the exception alone; the other adds a
 * message that replaces the exception's own.
 */
using System;
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.LanguageCloud.Commands
{
	/// <summary>
	/// Shows why an operation failed, through the program's exception handling, and takes the
	/// notification away.
	/// </summary>
	public class ShowOperationFailedDetailsCommand : NotificationCommand
	{
		private readonly Exception _exception;
		/// <summary>
		/// Null unless the message constructor is used; when set, it is shown in place of the
		/// exception's message.
		/// </summary>
		private readonly string _message;
		private readonly string _groupKey;
		private readonly Guid _notificationId;
		private readonly IEventAggregator _eventAggregator;
		private readonly IExceptionHandlingService _exceptionHandlingService;

		public ShowOperationFailedDetailsCommand(Exception exception, string groupKey, Guid notificationId, IEventAggregator eventAggregator,
			IExceptionHandlingService exceptionHandlingService)
			: base(new NotificationCommandData { CommandText = StringResources.ErrorCommandTitle, CommandToolTip = StringResources.ErrorCommandTip })
		{
			_exception = exception;
			_groupKey = groupKey;
			_notificationId = notificationId;
			_eventAggregator = eventAggregator;
			_exceptionHandlingService = exceptionHandlingService;
		}

		/// <summary>
		/// Shows the exception with the given message instead of its own.
		/// </summary>
		public ShowOperationFailedDetailsCommand(string message, Exception exception, string groupKey, Guid notificationId,
			IEventAggregator eventAggregator, IExceptionHandlingService exceptionHandlingService)
			: this(exception, groupKey, notificationId, eventAggregator, exceptionHandlingService)
		{
			// Set after the chained constructor has stored the other fields.
			_message = message;
		}

		public override void Execute(object parameter)
		{
			// The removal is published before the exception is handled, so the notification is
			// already gone if handling throws.
			_eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(_groupKey, _notificationId));
			// With no message and a null exception, null is passed as the message.
			_exceptionHandlingService.HandleException(_exception, _message ?? _exception?.Message);
		}
	}
}
