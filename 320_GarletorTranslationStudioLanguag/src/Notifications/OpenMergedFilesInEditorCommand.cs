/*
 * Notification command that opens a fixed array of translatable files together as one merged
 * document through ITranslatableFileOpener, and then publishes an event that removes the
 * notification from its group. The stage is always Translation and does not depend on any task
 * history. Label and tooltip both come from the text argument.
 */
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using System;

namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
    public class OpenMergedFilesInEditorCommand : NotificationCommand
    {
        private readonly Guid _notificationId;
        private readonly string _groupKey;
        private readonly IEventAggregator _eventAggregator;
        private readonly ITranslatableFile[] _filesToOpen;
        private readonly ITranslatableFileOpener _translatableFileOpener;

        public OpenMergedFilesInEditorCommand(string groupKey, Guid notificationId, IEventAggregator eventAggregator,
            string text, ITranslatableFile[] filesToOpen, ITranslatableFileOpener translatableFileOpener)
            : base(new NotificationCommandData { CommandText = text, CommandToolTip = text })
        {
            _groupKey = groupKey;
            _notificationId = notificationId;
            _eventAggregator = eventAggregator;
            _filesToOpen = filesToOpen;
            _translatableFileOpener = translatableFileOpener;
        }

        public override void Execute(object parameter)
        {
            // WorkflowStage.Translation is passed on every run, whatever stage the files' tasks
            // are in.
            _translatableFileOpener.OpenTranslatableFilesMerged(_filesToOpen, WorkflowStage.Translation);
            // This runs only after the opener returns; if the opener throws, the notification is
            // not removed.
            _eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(_groupKey, _notificationId));
        }

    }
}
