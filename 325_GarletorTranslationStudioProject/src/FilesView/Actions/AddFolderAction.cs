using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.Files.Events;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions
{
	/// <summary>
	/// Adds a folder picked by the user, with its files, to the folder selected.
	/// </summary>
	internal class AddFolderAction : AbstractFileDataOperationAction
	{
		public AddFolderAction(IAddFolderCondition condition, IEventAggregator eventAggregator)
			: base(condition, eventAggregator, FileDataOperation.AddExistingFolder)
		{
		}
	}
}
