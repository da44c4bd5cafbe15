/*
 * Declares the status messages the cloud project wizard can raise for a project, keyed by project
 * name. They cover creation in progress, preparation, save and creation failures, internet and
 * server connection failures, and API errors. A NotificationId is exposed beside them.
 */
using System;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Notifications
{
    public interface ILCProjectWizardStatusNotifier
    {
        Guid NotificationId { get; }

        void ShowCreateProjectInProgressNotification(string projectName);

        void ShowProjectSaveFailureNotification(string projectName, string message, Exception exception);

        void ShowInternetConnectionFailureNotification(string projectName);

        void ShowServerConnectionFailureNotification(string projectName);

        void ShowApiErrorNotification(string projectName, string errorMessage);

        /// <summary>
        /// The only message that takes the project Guid as well as its name.
        /// </summary>
        void ShowPreparingProjectNotification(string projectName, Guid projectGuid);

        void ShowProjectCreationFailureNotification(string projectName);
    }
}
