/*
 * Metadata the command-bar system reads to register MyAccountAction: its id, text, tooltip, icon,
 * category, and the type to create. It also gives one ribbon location, which the constructor
 * builds once and which cannot be changed afterwards because of the private setter.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
    class MyAccountActionMetaData : IActionMetaData
    {
        /// <summary>
        /// Fixed string id. Other locations can name this string to place items relative to this
        /// action.
        /// </summary>
        public string Id => "garletorMyAccount";

        public string Text => StringResources.MyAccountAction_Text;

        public string TooltipText => StringResources.MyAccountAction_ToolTip;

        public Icon Icon => ImageResources.BrowseUrlAction_Icon;

        public ActionSize Size => ActionSize.Default;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Action;

        public string TargetCommandBarSiteId => null;

        public string Category => StringResources.Category_Window;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        /// <summary>
        /// The action class the command-bar system creates for this metadata.
        /// </summary>
        public System.Type ActionType => typeof(MyAccountAction);

        /// <summary>
        /// Assigned only in the constructor and holds exactly one location.
        /// </summary>
        public IEnumerable<IActionLocation> Locations { get; private set; }

        public MyAccountActionMetaData()
        {
            // The single location puts the action in the help ribbon's web resources group.
            var locations = new List<IActionLocation>
            {
                new RibbonGroupLocation
                {
                    // Placement depends on an item with id "garletorDrarovex" being in this group.
                    Path = "helpRibbon/webResourcesRibbonGroup",
                    InsertAfter = "garletorDrarovex"
                },
            };

            Locations = locations;
        }
    }
}
