using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    /// <summary>
    /// Creates a new file-based translation memory from scratch through the manager's creation wizard; the memory
    /// the wizard made is listed in the manager and selected in its explorer when the manager's view is open.
    /// </summary>
    internal class NewTranslationMemoryAction : AbstractAction
    {
        private readonly ITranslationMemoryManagementService _service;

        public NewTranslationMemoryAction(ITranslationMemoryManagementService service)
        {
            _service = service;
        }

        public override void Execute()
        {
            ITranslationMemoryManagementObject translationMemory = _service.CreateTranslationMemory(false);
            ITranslationMemoryExplorer explorer = _service.TranslationMemoryManagerView?.TranslationMemoryExplorer;
            if (translationMemory != null && explorer != null)
            {
                explorer.SelectedManagementObject = translationMemory;
            }
        }
    }
}
