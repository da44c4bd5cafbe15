/*
 * Describes the registered-sign action to the command bar framework: its Id, label, icon, category
 * and ribbon placement. ActionType links it to RegisteredAction. Its position is defined relative
 * to the en dash button rather than to one of the Custom entries.
 */
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
    public class RegisteredActionInfo : IActionMetaData
    {
        public string Id => "Registered";

        /// <summary>
        /// Text and TooltipText share this resource string.
        /// </summary>
        public string Text => StringResources.QuickTagRegistered_Name;

        public string TooltipText => StringResources.QuickTagRegistered_Name;

        public Icon Icon => ImageResources.quickTagRegistered;

        public ActionSize Size => ActionSize.Large;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.WordsView;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor_QuickTags;

        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;

        public System.Type ActionType => typeof(RegisteredAction);

        public System.Collections.Generic.IEnumerable<IActionLocation> Locations
        {
            get
            {
                // Builds a new list on each read. InsertAfter names the Id returned by
                // EnDashActionInfo, so this button follows the en dash in the quick insert group,
                // and renaming that Id would leave this anchor pointing at nothing shown here.
                var locations =
                    new System.Collections.Generic.List<IActionLocation>
                    {
                        new Desktop.Platform.CommandBars.Extensions.RibbonGroupLocation
                        {
                            Path = "TranslationStudio.HomeRibbon/QuickInsertRibbonGroup",
                            InsertAfter = "EnDash"
                        }
                    };

                return locations;
            }
        }

    }
}
