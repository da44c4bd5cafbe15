using System.ComponentModel.Composition;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    /// <summary>
    /// Creates a new translation memory from the memory selected in the manager's explorer: its first language
    /// direction and the memory's settings (a direction of a memory with several is selected on its own node, where
    /// <see cref="NewTranslationMemoryFromAction2"/> acts).
    /// </summary>
    internal class NewTranslationMemoryFromAction : AbstractSelectedManagementObjectAction<ITranslationMemoryManagementObject>
    {
        private readonly ITranslationMemoryManagementService _translationMemoryManagementService;

        [ImportingConstructor]
        public NewTranslationMemoryFromAction(IStudioWindow studioWindow, ITranslationMemoryManagementService translationMemoryManagementService)
            : base(studioWindow, translationMemoryManagementService)
        {
            _translationMemoryManagementService = translationMemoryManagementService;
        }

        public override void Execute()
        {
            ITranslationMemoryLanguageDirectionManagementObject languageDirection = SelectedManagementObject?.LanguageDirections.FirstOrDefault();
            if (languageDirection != null)
            {
                _translationMemoryManagementService.CreateTranslationMemory(languageDirection);
            }
        }
    }
}
