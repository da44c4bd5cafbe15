/*
 * Declares the manage-customers command as a small ribbon entry in the project management
 * category, bound to ManageCustomersAction. Its constructor builds a single application menu
 * location for it.
 */
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
    internal class ManageCustomersActionMetaData : IActionMetaData
    {
        public string Id => "ManageCustomersAction";
        public string Text => StringResources.ManageCustomersAction_Name;
        public string TooltipText => StringResources.ManageCustomersAction_Description;
        public Icon Icon => ImageResources.ManageCustomersAction_Icon;
        public ActionSize Size => ActionSize.Small;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
        public string TargetCommandBarSiteId => string.Empty;
        public string Category => StringResources.Category_ProjectManagement;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(ManageCustomersAction);
        public IEnumerable<IActionLocation> Locations { get; private set; }
        public ManageCustomersActionMetaData()
        {
            // Anchors the entry in ApplicationMenu.Setup after ManageUsersAction, the id
            // ManageUsersActionMetaData declares; that entry in turn follows
            // ManageManualTaskTemplatesAction. Renaming the users id means updating this string
            // too.
            Locations = new List<IActionLocation>
            {
                new Desktop.Platform.CommandBars.Extensions.RibbonApplicationMenuLocation() { Path = "ApplicationMenu.Setup", InsertAfter = "ManageUsersAction" }
            };
        }
    }
}
