/*
 * Notifies the user that a project's file type settings were updated.
 */
using System;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ISettingsNotifier
    {
        void ShowFileTypeSettingsUpdatedNotification(Guid projectId, string projectName);
    }
}
