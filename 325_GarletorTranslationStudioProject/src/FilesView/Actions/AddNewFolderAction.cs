using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.Files.Events;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions
{
	/// <summary>
	/// Makes a new folder, named by the user, in the folder selected.
	/// </summary>
	internal class AddNewFolderAction : AbstractFileDataOperationAction
	{
		public AddNewFolderAction(IAddNewFolderCondition condition, IEventAggregator eventAggregator)
			: base(condition, eventAggregator, FileDataOperation.AddNewFolder)
		{
		}
	}
}
