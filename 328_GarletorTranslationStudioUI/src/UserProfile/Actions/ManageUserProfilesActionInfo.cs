/*
 * Describes the ManageUserProfiles command to the command bar system: its text, tooltip, icon,
 * category and the action type to create. The target site type is None and the site id is null, so
 * Locations below is where the placement is given.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.UI.UserProfile.Actions
{
    
    internal class ManageUserProfilesActionInfo : IActionMetaData
    {
        public string Id => "ManageUserProfiles";
        public string Text => StringResources.ManageUserProfilesAction;
        public string TooltipText => StringResources.ManageUserProfilesAction_Description;
        public Icon Icon => ImageResources.UserProfiles;
        public ActionSize Size => ActionSize.Small;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.None;
        public string TargetCommandBarSiteId => null;
        public string Category => StringResources.Category_Window;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public System.Type ActionType => typeof(ManageUserProfilesAction);

        public IEnumerable<IActionLocation> Locations { get; private set; }

        public ManageUserProfilesActionInfo()
        {
            // A single location puts the command in the ribbon application menu under
            // ApplicationMenu.Setup, right after the ManageCustomersAction entry.
            Locations = new List<IActionLocation>
            {
                new RibbonApplicationMenuLocation()
                {
                    Path = "ApplicationMenu.Setup", InsertAfter = "ManageCustomersAction"
                }
            };
        }
    }
}
