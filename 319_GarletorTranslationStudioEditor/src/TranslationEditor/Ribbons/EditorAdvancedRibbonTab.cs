/*
 * Declares a main-application ribbon tab placed before the tab with id ReviewRibbon, with its name
 * and description given as resource keys; FillRibbonTab adds no commands itself.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Ribbons
{
    [PluginRibbonTab("EditorAdvancedRibbon", "EditorAdvancedRibbon_Name", "EditorAdvancedRibbon_Description",
        PluginTargetCommandBarSiteType.MainApplication)]
    [RibbonTabLocation(InsertBefore = "ReviewRibbon", Path = "")]
    internal class EditorAdvancedRibbonTab : IPluginRibbonTab
    {
        public void FillRibbonTab(IRibbonTab tab)
        {
            
        }
    }
}
