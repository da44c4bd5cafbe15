using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.Files.Events;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions
{
	/// <summary>
	/// Removes the subfolder selected in the folder tree, with its files, from the project once the user confirms.
	/// </summary>
	internal class RemoveFolderAction : AbstractFileDataOperationAction
	{
		public RemoveFolderAction(ISelectedProjectSubFolderCondition condition, IEventAggregator eventAggregator)
			: base(condition, eventAggregator, FileDataOperation.RemoveSelectedFolder)
		{
		}
	}
}
