using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using System;

namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
    /// <summary>
    /// Notification action that shows failure details, either as a plain message box or through the
    /// exception handling service.
    /// </summary>
    public class ShowOperationFailedDetailsWithMessageCommand : NotificationCommand
    {
        private readonly Exception _exception;
        private readonly string _message;
        private readonly Guid _notificationId;
        private readonly string _groupKey;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly MessageLevel _messageLevel;
        private readonly string _caption;
        private readonly bool _clearAfterClick;

        /// <summary>
        /// Investigate... hyperlink
        /// </summary>
        /// <param name="message">Message to show in the message box</param>
        /// <param name="exception">Exception that will be handled by ExceptionHandlingService.HandleException(exception)</param>
        /// <param name="messageLevel">Defines how the message will be shown.
        /// If MessageLevel.Error is used then the exception message will be also shown, otherwise
        /// only the message is shown.
        /// </param>
        /// <param name="caption">Caption that will be shown in the message box.</param>
        /// <param name="clearAfterClick">Set this if the notification should be cleared after it is clicked.</param>
        public ShowOperationFailedDetailsWithMessageCommand(string message, Exception exception, string groupKey, 
            Guid notificationId, IEventAggregator eventAggregator, IMessageService messageService,
            IExceptionHandlingService exceptionHandlingService, MessageLevel messageLevel = MessageLevel.Error, string caption = null, bool clearAfterClick = false)
            : base(new NotificationCommandData
                   {
                       CommandText = StringResources.ErrorCommandTitle,
                       CommandToolTip = StringResources.ErrorCommandTip
                   })
        {
            _message = message;
            _exception = exception;
            _groupKey = groupKey;
            _notificationId = notificationId;
            _eventAggregator = eventAggregator;
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;
            _messageLevel = messageLevel;
            _caption = caption;
            _clearAfterClick = clearAfterClick;
        }

        /// <summary>
        /// Investigate... hyperlink
        /// </summary>
        /// <param name="exception">Exception that will be handled by ExceptionHandlingService.HandleException(exception)</param>
        /// <param name="messageLevel">Defines how the message will be shown.
        /// If MessageLevel.Error is used then the exception message will be also shown, otherwise
        /// only the message is shown.
        /// </param>
        /// <param name="caption">Caption that will be shown in the message box.</param>
        /// <param name="clearAfterClick">Set this if the notification should be cleared after it is clicked.</param>
        public ShowOperationFailedDetailsWithMessageCommand(Exception exception, string groupKey, Guid notificationId, 
            IEventAggregator eventAggregator, IMessageService messageService, IExceptionHandlingService exceptionHandlingService, 
            MessageLevel messageLevel = MessageLevel.Error, string caption = null, 
            bool clearAfterClick = false)
            : base(new NotificationCommandData
                   {
                       CommandText = StringResources.ErrorCommandTitle,
                       CommandToolTip = StringResources.ErrorCommandTip
                   })
        {
            // Throws NullReferenceException if exception is null, because its Message is read
            // here.
            _message = exception.Message;
            _exception = exception;
            _groupKey = groupKey;
            _notificationId = notificationId;
            _eventAggregator = eventAggregator;
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;
            _messageLevel = messageLevel;
            _caption = caption;
            _clearAfterClick = clearAfterClick;
        }

        #region Overrides of NotificationCommand

        /// <summary>
        /// Removal happens before the message is shown, so the notification is already gone while a
        /// modal box is open.
        /// </summary>
        public override void Execute(object parameter)
        {
            if (_clearAfterClick)
            {
                _eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(_groupKey, _notificationId));
            }
                    
            // Information and Warning show only the message. Error and any other level go to the
            // exception handler, which also receives the exception.
            switch (_messageLevel)
            {
                case MessageLevel.Information:
                    // An empty caption counts as no caption, and the message service's default
                    // caption is used.
                    if (string.IsNullOrEmpty(_caption))
                    {
                        _messageService.ShowInformation(_message);
                    }
                    else
                    {
                        _messageService.ShowInformation(_message, _caption);
                    }
                    break;

                case MessageLevel.Warning:
                    if (string.IsNullOrEmpty(_caption))
                    {
                        _messageService.ShowWarning(_message);
                    }
                    else
                    {
                        _messageService.ShowWarning(_message, _caption);
                    }
                    break;
                // MessageLevel.Error falls through to here, along with any level not listed above.
                default:
                    _exceptionHandlingService.HandleException(_exception, _message);
                    break;
            }
        }

        #endregion
    }
}
