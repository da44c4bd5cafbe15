/*
 * Reports a folder change as an action plus an untyped value, which stay None and null until set.
 */
namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Events;

public class ProjectFoldersChangedEvent
{
	public FoldersChangedAction Action { get; set; }

	public object Value { get; set; }


	public ProjectFoldersChangedEvent()
	{
		Action = FoldersChangedAction.None;
		Value = null;
	}

}
