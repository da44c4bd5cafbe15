/*
 * Supplies the command bar metadata for the euro quick tag: its Id, labels, icon, category and
 * ribbon location. ActionType links this metadata to EuroAction. The button is large, can have its
 * shortcut remapped, and is shown to users.
 */
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    public class EuroActionInfo : IActionMetaData
    {
        public string Id => "Euro";

        /// <summary>
        /// The label and tooltip come from the same resource entry, so editing one string changes
        /// both.
        /// </summary>
        public string Text => StringResources.QuickTagEuro_Name;

        public string TooltipText => StringResources.QuickTagEuro_Name;

        public Icon Icon => ImageResources.quickTagEuro;

        public ActionSize Size => ActionSize.Large;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.WordsView;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor_QuickTags;

        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;

        public System.Type ActionType => typeof(EuroAction);

        public System.Collections.Generic.IEnumerable<IActionLocation> Locations
        {
            get
            {
                // A new list is built on every read. It holds one location: the quick insert
                // ribbon group, after the entry with the id Custom9, which puts the euro button
                // last among the quick insert entries anchored here.
                var locations =
                    new System.Collections.Generic.List<IActionLocation>
                    {
                        new Desktop.Platform.CommandBars.Extensions.RibbonGroupLocation
                        {
                            Path = "TranslationStudio.HomeRibbon/QuickInsertRibbonGroup",
                            InsertAfter = "Custom9"
                        }
                    };

                return locations;
            }
        }

    }
}
