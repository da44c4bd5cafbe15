using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.Files.Events;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions
{
	/// <summary>
	/// Adds files picked by the user to the folder selected, in the source language, and runs the batch tasks on them.
	/// </summary>
	internal class AddFilesAction : AbstractFileDataOperationAction
	{
		public AddFilesAction(IAddFilesCondition condition, IEventAggregator eventAggregator)
			: base(condition, eventAggregator, FileDataOperation.AddFilesAndRunBatchTasks)
		{
		}
	}
}
