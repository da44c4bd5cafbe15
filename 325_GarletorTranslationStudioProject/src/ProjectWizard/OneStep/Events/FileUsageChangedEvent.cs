/*
 * Carries no data; the type alone identifies the notification.
 */
namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Events;

public class FileUsageChangedEvent
{
}
