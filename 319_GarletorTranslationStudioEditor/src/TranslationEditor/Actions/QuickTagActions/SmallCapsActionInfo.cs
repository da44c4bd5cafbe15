/*
 * Registers the small caps quick tag with the command bar framework. It gives the Id, shared label
 * and tooltip, icon and category, and places a large, remappable button in the formatting ribbon
 * group, not in the quick insert group.
 */
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    public class SmallCapsActionInfo : IActionMetaData
    {
        public string Id => "SmallCaps";

        /// <summary>
        /// TooltipText reads this same resource.
        /// </summary>
        public string Text => StringResources.QuickTagSmallCaps_Name;

        public string TooltipText => StringResources.QuickTagSmallCaps_Name;

        public Icon Icon => ImageResources.quickTagSmallCaps;

        public ActionSize Size => ActionSize.Large;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.WordsView;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor_QuickTags;

        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;

        public System.Type ActionType => typeof(SmallCapsAction);

        public System.Collections.Generic.IEnumerable<IActionLocation> Locations
        {
            get
            {
                // Returns a freshly built one-item list on each read. It anchors the button after
                // the entry with the id Underline in the formatting group, which makes small caps
                // follow that entry.
                var locations =
                    new System.Collections.Generic.List<IActionLocation>
                    {
                        new Desktop.Platform.CommandBars.Extensions.RibbonGroupLocation
                        {
                            Path = "TranslationStudio.HomeRibbon/FormattingRibbonGroup",
                            InsertAfter = "Underline"
                        }
                    };

                return locations;
            }
        }

    }
}
