/*
 * Names the kind of folder change, with None used as ProjectFoldersChangedEvent's default.
 */
namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Events;

public enum FoldersChangedAction
{
	Added,
	Removed,
	Merged,
	None
}
