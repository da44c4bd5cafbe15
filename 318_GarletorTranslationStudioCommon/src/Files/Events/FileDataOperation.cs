namespace Garletor.TranslationStudio.Common.Files.Events
{
	/// <summary>
	/// Specifies the operation performed in project settings
	/// </summary>
	public enum FileDataOperation
	{
		/// <summary>
		/// QuickAddFiles is the zero value and therefore the default.
		/// </summary>
		QuickAddFiles,
		AddFilesAndRunBatchTasks,
		AddReferenceFiles,
		AddNewFolder,
		AddExistingFolder,
		RemoveSelectedFolder,
	}
}
