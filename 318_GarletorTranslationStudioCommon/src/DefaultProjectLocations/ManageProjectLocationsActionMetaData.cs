/*
 * Describes the project-locations action to the command-bar system: its fixed id, text, tooltip
 * and icon, shortcut and visibility flags, and the action class to run. It also places the action
 * in the ribbon application menu under the Setup path, next to the user-profiles entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Common.DefaultProjectLocations
{
    internal class ManageProjectLocationsActionMetaData : IActionMetaData
    {
        public string Id => "ManageProjectLocationsAction";

        public string Text => StringResources.ManageProjectLocationsAction_Text;

        public string TooltipText => StringResources.ManageProjectLocationsAction_ToolTip;

        public Icon Icon => ImageResources.Location;

        public ActionSize Size => ActionSize.Small;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Default;

        public string TargetCommandBarSiteId => null;

        public string Category => StringResources.Category_Window;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        /// <summary>
        /// Links this metadata to the action class above, whose Execute opens the dialog.
        /// </summary>
        public Type ActionType => typeof(ManageProjectLocationsAction);

        public IEnumerable<IActionLocation> Locations { get; private set; }

        public ManageProjectLocationsActionMetaData()
        {
            // Locations is filled once here, and the private setter keeps outside code from
            // replacing the list.
            Locations = new List<IActionLocation>
            {
                new RibbonApplicationMenuLocation
                {
                    // InsertAfter refers to a sibling entry by its id string, so the two strings
                    // must match exactly.
                    Path = @"ApplicationMenu.Setup",
                    InsertAfter = "ManageUserProfiles"
                }
            };
        }
    }
}
