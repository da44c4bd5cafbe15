/*
 * Registers the italic quick tag with the command bar framework. It names the action type, labels,
 * icon and category, and places a large, remappable button in the formatting ribbon group rather
 * than in the quick insert group.
 */
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    public class ItalicActionInfo : IActionMetaData
    {
        /// <summary>
        /// SubscriptActionInfo uses this Id as its InsertAfter anchor, so the subscript button's
        /// position depends on it.
        /// </summary>
        public string Id => "Italic";

        /// <summary>
        /// The label and tooltip share one resource string.
        /// </summary>
        public string Text => StringResources.QuickTagItalic_Name;

        public string TooltipText => StringResources.QuickTagItalic_Name;

        public Icon Icon => ImageResources.quickTagItalic;

        public ActionSize Size => ActionSize.Large;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.WordsView;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor_QuickTags;

        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;

        public System.Type ActionType => typeof(ItalicAction);

        public System.Collections.Generic.IEnumerable<IActionLocation> Locations
        {
            get
            {
                // Creates a fresh one-item list on each read. It anchors the button after the
                // entry with the id LeftToRightMark in the formatting group.
                var locations =
                    new System.Collections.Generic.List<IActionLocation>
                    {
                        new Desktop.Platform.CommandBars.Extensions.RibbonGroupLocation
                        {
                            Path = "TranslationStudio.HomeRibbon/FormattingRibbonGroup",
                            InsertAfter = "LeftToRightMark"
                        }
                    };

                return locations;
            }
        }

    }
}
