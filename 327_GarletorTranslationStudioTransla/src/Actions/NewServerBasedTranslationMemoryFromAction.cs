using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
	/// <summary>
	/// Creates a new server memory from the memory selected in the manager's explorer: its first language direction
	/// and the memory's settings (a direction selected on its own node is where
	/// <see cref="NewServerBasedTranslationMemoryFromAction2"/> acts).
	/// </summary>
	internal class NewServerBasedTranslationMemoryFromAction : AbstractSelectedManagementObjectAction<ITranslationMemoryManagementObject>
	{
		private readonly ITranslationMemoryManagementService _translationMemoryManagementService;

		public NewServerBasedTranslationMemoryFromAction(IStudioWindow studioWindow, ITranslationMemoryManagementService translationMemoryManagementService)
			: base(studioWindow, translationMemoryManagementService)
		{
			_translationMemoryManagementService = translationMemoryManagementService;
		}

		public override void Execute()
		{
			ITranslationMemoryLanguageDirectionManagementObject languageDirection = SelectedManagementObject?.LanguageDirections.FirstOrDefault();
			if (languageDirection != null)
			{
				_translationMemoryManagementService.CreateServerBasedTranslationMemory(languageDirection);
			}
		}
	}
}
