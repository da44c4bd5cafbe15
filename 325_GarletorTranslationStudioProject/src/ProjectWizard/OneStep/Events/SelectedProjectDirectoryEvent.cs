/*
 * Carries a single ProjectDirectory, the one marked as selected, and no other data.
 */
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.ViewModel;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Events;

public class SelectedProjectDirectoryEvent
{
	public ProjectDirectory SelectedProjectDirectory { get; set; }
}
