/*
 * Provides the command bar metadata for the non-breaking space action: its Id, label, icon,
 * category and position in the quick insert ribbon group. ActionType connects it to
 * NonBreakingSpaceAction. CanChangeShortcut lets users replace the Ctrl+Shift+Space binding.
 */
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    public class NonBreakingSpaceActionInfo : IActionMetaData
    {
        public string Id => "NonBreakingSpace";

        /// <summary>
        /// Label and tooltip read the same resource entry.
        /// </summary>
        public string Text => StringResources.QuickTagNonBreakingSpace_Name;

        public string TooltipText => StringResources.QuickTagNonBreakingSpace_Name;

        public Icon Icon => ImageResources.quickTagNBSpace;

        public ActionSize Size => ActionSize.Large;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.WordsView;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor_QuickTags;

        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;

        public System.Type ActionType => typeof(NonBreakingSpaceAction);

        public System.Collections.Generic.IEnumerable<IActionLocation> Locations
        {
            get
            {
                // A fresh list is built on each read. It places the button after the entry with
                // the id Custom7, between the OptionalHyphen button (after Custom6) and the
                // SoftBreak button (after Custom8).
                var locations =
                    new System.Collections.Generic.List<IActionLocation>
                    {
                        new Desktop.Platform.CommandBars.Extensions.RibbonGroupLocation
                        {
                            Path = "TranslationStudio.HomeRibbon/QuickInsertRibbonGroup",
                            InsertAfter = "Custom7"
                        }
                    };

                return locations;
            }
        }

    }
}
