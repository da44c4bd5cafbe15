/*
 * Adds a "Show Error" command to a notification that hands a stored exception to the exception
 * handling service and then removes that notification from its group.
 */
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Services;
using System;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.SaveData
{
    public class ShowCloudPackageExceptionCommand : NotificationCommand
    {
        private const string ShowErrorText = "Show Error";
        private readonly Guid _notificationId;
        private readonly string _groupKey;
        private readonly IEventAggregator _eventAggregator;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly Exception _exception;
        
        public ShowCloudPackageExceptionCommand(string groupKey,
            Guid notificationId,
            IEventAggregator eventAggregator,
            IExceptionHandlingService exceptionHandlingService,
            Exception exception) : base(new NotificationCommandData { CommandText = ShowErrorText })
        {
            _groupKey = groupKey;
            _notificationId = notificationId;
            _eventAggregator = eventAggregator;
            _exceptionHandlingService = exceptionHandlingService;
            _exception = exception;
        }

        /// <summary>
        /// The parameter is not used; the notification to remove is identified by the group key and
        /// id given at construction.
        /// </summary>
        public override void Execute(object parameter)
        {
                _exceptionHandlingService.HandleException(_exception);
                // Removed after handling, so the notification goes away once its error has been
                // passed on.
                _eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(_groupKey, _notificationId));
        }
    }
}
