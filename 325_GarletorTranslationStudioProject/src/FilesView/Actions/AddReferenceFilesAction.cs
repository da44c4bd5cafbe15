using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.Files.Events;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions
{
	/// <summary>
	/// Adds files picked by the user to the folder selected as reference files.
	/// </summary>
	internal class AddReferenceFilesAction : AbstractFileDataOperationAction
	{
		public AddReferenceFilesAction(IAddFilesCondition condition, IEventAggregator eventAggregator)
			: base(condition, eventAggregator, FileDataOperation.AddReferenceFiles)
		{
		}
	}
}
