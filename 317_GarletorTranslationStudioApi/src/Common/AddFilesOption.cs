/*
 * Lists the ways files can be added to a project: quick, with batch tasks, as reference or as a
 * folder.
 */
namespace Garletor.TranslationStudio.Api.Common
{
	public enum AddFilesOption
	{
		QuickAdd, 
		AddAndRunBatchTasks, 
		AddReference, 
		AddFolder
	}
}
