/*
 * Provides the command bar metadata for the soft break action: its Id, label, icon, category and
 * quick insert ribbon location. ActionType ties it to SoftBreakAction. The button is large and
 * visible, and users may remap its shortcut.
 */
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    public class SoftBreakActionInfo : IActionMetaData
    {
        public string Id => "SoftBreak";

        /// <summary>
        /// The same resource string supplies both the label and the tooltip.
        /// </summary>
        public string Text => StringResources.QuickTagSoftBreak_Name;

        public string TooltipText => StringResources.QuickTagSoftBreak_Name;

        public Icon Icon => ImageResources.quickTagSoftBreak;

        public ActionSize Size => ActionSize.Large;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.WordsView;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor_QuickTags;

        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;

        public System.Type ActionType => typeof(SoftBreakAction);

        public System.Collections.Generic.IEnumerable<IActionLocation> Locations
        {
            get
            {
                // Each read creates a new list with one location. It anchors the button after the
                // entry with the id Custom8, just before the euro button, which is anchored on
                // Custom9.
                var locations =
                    new System.Collections.Generic.List<IActionLocation>
                    {
                        new Desktop.Platform.CommandBars.Extensions.RibbonGroupLocation
                        {
                            Path = "TranslationStudio.HomeRibbon/QuickInsertRibbonGroup",
                            InsertAfter = "Custom8"
                        }
                    };

                return locations;
            }
        }

    }
}
