/*
 * Command that refreshes the selected server-based translation memory by calling
 * RefreshTranslationMemory on the object the base class exposes as the current selection.
 */
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
	internal class RefreshServerBasedTranslationMemoryAction : AbstractSelectedManagementObjectAction<ServerBasedTranslationMemoryManagementObject>
	{
		public RefreshServerBasedTranslationMemoryAction(IStudioWindow studioWindow, ITranslationMemoryManagementService translationMemoryManagementService)
			: base(studioWindow, translationMemoryManagementService)
		{
		}

		public override void Execute()
		{
			// The selection is typed by the generic argument as
			// ServerBasedTranslationMemoryManagementObject, so no cast is needed here.
			SelectedManagementObject.RefreshTranslationMemory();
		}
	}
}
