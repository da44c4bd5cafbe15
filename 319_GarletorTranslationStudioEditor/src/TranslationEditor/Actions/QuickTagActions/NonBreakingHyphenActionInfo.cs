/*
 * Describes the non-breaking hyphen action for the command bar framework: its Id, shared label and
 * tooltip, icon, category and quick insert ribbon placement. ActionType points at
 * NonBreakingHyphenAction, so the framework can find the action from this metadata.
 */
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    public class NonBreakingHyphenActionInfo : IActionMetaData
    {
        public string Id => "NonBreakingHyphen";

        /// <summary>
        /// TooltipText repeats this resource, so the tooltip adds no extra text beyond the label.
        /// </summary>
        public string Text => StringResources.QuickTagNonBreakingHyphen_Name;

        public string TooltipText => StringResources.QuickTagNonBreakingHyphen_Name;

        public Icon Icon => ImageResources.quickTagNBHyphen;

        public ActionSize Size => ActionSize.Large;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.WordsView;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor_QuickTags;

        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;

        public System.Type ActionType => typeof(NonBreakingHyphenAction);

        public System.Collections.Generic.IEnumerable<IActionLocation> Locations
        {
            get
            {
                // Builds a new single-location list per read. It places the button after the entry
                // with the id Custom5 in the quick insert group, ahead of the OptionalHyphen
                // button anchored on Custom6.
                var locations =
                    new System.Collections.Generic.List<IActionLocation>
                    {
                        new Desktop.Platform.CommandBars.Extensions.RibbonGroupLocation
                        {
                            Path = "TranslationStudio.HomeRibbon/QuickInsertRibbonGroup",
                            InsertAfter = "Custom5"
                        }
                    };

                return locations;
            }
        }

    }
}
