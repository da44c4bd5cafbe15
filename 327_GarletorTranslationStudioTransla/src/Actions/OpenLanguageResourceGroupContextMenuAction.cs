/*
 * A translation memory explorer menu action that is enabled only when the language resource
 * templates folder is selected, and that asks the management service to open language resource
 * groups when run.
 */
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    internal class OpenLanguageResourceGroupContextMenuAction : AbstractTranslationMemoryExplorerSelectedFolderAction
    {
        public OpenLanguageResourceGroupContextMenuAction(IStudioWindow studioWindow, ITranslationMemoryManagementService service)
            : base(studioWindow, service)
        {
        }

        protected override bool ShouldEnable()
        {
            // The base class's enable check must also pass, so the folder match alone does not
            // enable the action.
            return base.ShouldEnable() && (SelectedFolder == TmExplorerFolder.LanguageResourceTemplates);
        }

        public override void Execute()
        {
            this.Service.OpenLanguageResourceGroups();
        }
    }
}
