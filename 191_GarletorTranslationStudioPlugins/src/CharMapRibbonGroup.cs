/*
 * Declares an empty ribbon group, shown on the editor's advanced ribbon tab in the editor context,
 * that the insert-character actions name in their ActionLayout to place their buttons.
 */
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;

namespace Garletor.TranslationStudio.Plugins.Symbols
{
    [RibbonGroup("Plugin.SymbolsRibbonGroup", Name = "Symbols", ContextByType = typeof(EditorController))]
    [RibbonGroupLayout(LocationByType = typeof(TranslationStudioDefaultRibbonTabs.EditorAdvancedRibbonTabLocation))]
	class CharMapRibbonGroup : AbstractRibbonGroup
	{
    }
}
