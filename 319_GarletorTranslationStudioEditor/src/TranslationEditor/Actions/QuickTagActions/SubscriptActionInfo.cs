/*
 * Describes the subscript action to the command bar framework: its Id, label, icon, category and
 * formatting ribbon placement. ActionType connects it to SubscriptAction. Its position is defined
 * relative to the italic button.
 */
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    public class SubscriptActionInfo : IActionMetaData
    {
        public string Id => "Subscript";

        /// <summary>
        /// The label and tooltip come from one resource entry.
        /// </summary>
        public string Text => StringResources.QuickTagSubscript_Name;

        public string TooltipText => StringResources.QuickTagSubscript_Name;

        public Icon Icon => ImageResources.quickTagSubscript;

        public ActionSize Size => ActionSize.Large;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.WordsView;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor_QuickTags;

        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;

        public System.Type ActionType => typeof(SubscriptAction);

        public System.Collections.Generic.IEnumerable<IActionLocation> Locations
        {
            get
            {
                // A new one-item list is built on every read. InsertAfter names the Id returned by
                // ItalicActionInfo, so subscript follows italic in the formatting group, and both
                // values must change together.
                var locations =
                    new System.Collections.Generic.List<IActionLocation>
                    {
                        new Desktop.Platform.CommandBars.Extensions.RibbonGroupLocation
                        {
                            Path = "TranslationStudio.HomeRibbon/FormattingRibbonGroup",
                            InsertAfter = "Italic"
                        }
                    };

                return locations;
            }
        }

    }
}
