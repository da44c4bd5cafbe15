using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.Files.Events;
using Garletor.TranslationStudio.ProjectManagement.Conditions.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView.Actions
{
	/// <summary>
	/// Adds files picked by the user to the folder selected, in the language shown.
	/// </summary>
	internal class QuickAddFilesAction : AbstractFileDataOperationAction
	{
		public QuickAddFilesAction(IAddFilesCondition condition, IEventAggregator eventAggregator)
			: base(condition, eventAggregator, FileDataOperation.QuickAddFiles)
		{
		}
	}
}
