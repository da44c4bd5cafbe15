/*
 * Runs when the user picks this command: it takes the selected language direction management
 * object and asks the translation memory management service to create a server-based translation
 * memory from it. The service goes to the base class, and the action also keeps its own reference
 * so Execute can call it.
 */
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
	internal class NewServerBasedTranslationMemoryFromAction2 : AbstractSelectedManagementObjectAction<ITranslationMemoryLanguageDirectionManagementObject>
	{
		private readonly ITranslationMemoryManagementService _translationMemoryManagementService;

		public NewServerBasedTranslationMemoryFromAction2(IStudioWindow studioWindow, ITranslationMemoryManagementService translationMemoryManagementService)
			: base(studioWindow, translationMemoryManagementService)
		{
			_translationMemoryManagementService = translationMemoryManagementService;
		}

		public override void Execute()
		{
			// SelectedManagementObject comes from the base class already typed by the generic
			// argument, so the service gets the language direction interface directly.
			_translationMemoryManagementService.CreateServerBasedTranslationMemory(SelectedManagementObject);
		}
	}
}
