/*
 * Shows a modal details dialog for one automatic task, owned by the window given at construction.
 */
using System.Windows.Forms;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Tasks;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services
{
    public class ShowDialogInWizardService : IShowDialogInWizard
    {
        private readonly IWin32Window _owner;

        public ShowDialogInWizardService(IWin32Window owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// ShowDialog blocks until the user closes the dialog, and the using block then disposes
        /// it.
        /// </summary>
        public void ShowScheduledTaskDetailsDialog(IAutomaticTask task)
        {
            using (var dialog = new ScheduledTaskDetailsDialog())
            {
                dialog.ScheduledTask = task;
                dialog.ShowDialog(_owner);
            }        
        }
    }
}
