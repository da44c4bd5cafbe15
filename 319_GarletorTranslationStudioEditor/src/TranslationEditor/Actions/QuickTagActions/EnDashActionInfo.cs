/*
 * Describes the en dash action to the command bar framework: its Id, labels, icon, category and
 * where it appears on the ribbon. ActionType ties this description to EnDashAction. The framework
 * reads these properties rather than the action class itself.
 */
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    public class EnDashActionInfo : IActionMetaData
    {
        /// <summary>
        /// RegisteredActionInfo uses this Id as its InsertAfter anchor, so renaming it means
        /// updating that anchor too.
        /// </summary>
        public string Id => "EnDash";

        /// <summary>
        /// Text and TooltipText read the same resource string, so the button label and tooltip
        /// always match.
        /// </summary>
        public string Text => StringResources.QuickTagEnDash_Name;

        public string TooltipText => StringResources.QuickTagEnDash_Name;

        public Icon Icon => ImageResources.quickTagENDash;

        public ActionSize Size => ActionSize.Large;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.WordsView;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor_QuickTags;

        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;

        public System.Type ActionType => typeof(EnDashAction);

        public System.Collections.Generic.IEnumerable<IActionLocation> Locations
        {
            get
            {
                // Each read builds a new one-item list. It places the button in the quick insert
                // group, after the entry with the id Custom4.
                var locations =
                    new System.Collections.Generic.List<IActionLocation>
                    {
                        new Desktop.Platform.CommandBars.Extensions.RibbonGroupLocation
                        {
                            Path = "TranslationStudio.HomeRibbon/QuickInsertRibbonGroup",
                            InsertAfter = "Custom4"
                        }
                    };

                return locations;
            }
        }

    }
}
