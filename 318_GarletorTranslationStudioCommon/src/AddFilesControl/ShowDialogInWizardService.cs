/*
 * Shows the scheduled-task details dialog for a task modally over the owner window given at
 * construction, and disposes the dialog when it closes.
 */
using System.Windows.Forms;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.Common.Tasks;

namespace Garletor.TranslationStudio.Common.AddFilesControl
{
    public class ShowDialogInWizardService : IShowDialogInWizard
    {
        private readonly IWin32Window _owner;

        public ShowDialogInWizardService(IWin32Window owner)
        {
            _owner = owner;
        }

        public void ShowScheduledTaskDetailsDialog(IAutomaticTask task)
        {
            using (var scheduledTaskDetailsDialog = new ScheduledTaskDetailsDialog())
            {
                scheduledTaskDetailsDialog.ScheduledTask = task;
                // Blocks until the user closes the dialog; the dialog result is not used.
                scheduledTaskDetailsDialog.ShowDialog(_owner);
            }
        }

    }
}
