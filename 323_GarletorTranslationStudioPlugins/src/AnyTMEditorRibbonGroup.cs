/*
 * Registers a ribbon group through attributes alone; the class body is empty, so the group adds no
 * behaviour of its own.
 */
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
    /// <summary>
    /// The EditorController context and the advanced editor tab location decide where the group
    /// shows up.
    /// </summary>
    [RibbonGroup("Plugin.AnyTMEditorRibbonGroup", Name = "AnyTM", ContextByType = typeof(EditorController))]
    [RibbonGroupLayout(LocationByType = typeof(TranslationStudioDefaultRibbonTabs.EditorAdvancedRibbonTabLocation))]
    class AnyTMEditorRibbonGroup : AbstractRibbonGroup
    {
    }
}
