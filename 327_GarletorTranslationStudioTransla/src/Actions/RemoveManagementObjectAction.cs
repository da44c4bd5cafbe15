/*
 * Command that removes the current selection by calling its own Remove method; any management
 * object implementing IRemoveableManagementObject can be removed through this one action.
 */
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
	internal class RemoveManagementObjectAction : AbstractSelectedManagementObjectAction<IRemoveableManagementObject>
	{
		public RemoveManagementObjectAction(IStudioWindow studioWindow, ITranslationMemoryManagementService translationMemoryManagementService)
			: base(studioWindow, translationMemoryManagementService)
		{
		}

		public override void Execute()
		{
			SelectedManagementObject.Remove();
		}
	}
}
