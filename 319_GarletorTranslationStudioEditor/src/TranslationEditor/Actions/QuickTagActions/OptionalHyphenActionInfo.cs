/*
 * Supplies the command bar metadata for the optional hyphen action: its Id, label, icon, category
 * and quick insert ribbon location. ActionType ties it to OptionalHyphenAction. The button is
 * large and user-visible, and its shortcut can be remapped.
 */
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    public class OptionalHyphenActionInfo : IActionMetaData
    {
        public string Id => "OptionalHyphen";

        /// <summary>
        /// The same resource string serves as both the label and the tooltip.
        /// </summary>
        public string Text => StringResources.QuickTagOptionalHyphen_Name;

        public string TooltipText => StringResources.QuickTagOptionalHyphen_Name;

        public Icon Icon => ImageResources.quickTagOptionalHyphen;

        public ActionSize Size => ActionSize.Large;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.WordsView;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor_QuickTags;

        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;

        public System.Type ActionType => typeof(OptionalHyphenAction);

        public System.Collections.Generic.IEnumerable<IActionLocation> Locations
        {
            get
            {
                // Each read returns a new one-item list. It anchors the button after the entry
                // with the id Custom6, so it sits between the non-breaking hyphen (Custom5) and
                // non-breaking space (Custom7) buttons.
                var locations =
                    new System.Collections.Generic.List<IActionLocation>
                    {
                        new Desktop.Platform.CommandBars.Extensions.RibbonGroupLocation
                        {
                            Path = "TranslationStudio.HomeRibbon/QuickInsertRibbonGroup",
                            InsertAfter = "Custom6"
                        }
                    };

                return locations;
            }
        }

    }
}
