/*
 * Declares a way to show an automatic task's scheduled details inside the wizard.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Interfaces;

public interface IShowDialogInWizard
{
	void ShowScheduledTaskDetailsDialog(IAutomaticTask task);
}
