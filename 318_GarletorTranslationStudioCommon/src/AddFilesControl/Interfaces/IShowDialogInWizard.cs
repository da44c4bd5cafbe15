/*
 * Lets wizard code show the details dialog for a scheduled automatic task.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Interfaces
{
    public interface IShowDialogInWizard
    {
        void ShowScheduledTaskDetailsDialog(IAutomaticTask task);
    }
}
