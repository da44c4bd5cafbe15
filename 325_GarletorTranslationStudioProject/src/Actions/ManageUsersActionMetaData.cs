/*
 * Declares the manage-users command as a small ribbon entry in the project management category,
 * bound to ManageUsersAction. Its constructor creates a single application menu location for it.
 */
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
    internal class ManageUsersActionMetaData : IActionMetaData
    {
        public string Id => "ManageUsersAction";
        public string Text => StringResources.ManageUsersAction_Name;
        public string TooltipText => StringResources.ManageUsersAction_Description;
        public Icon Icon => ImageResources.ManageUsersAction_Icon;
        public ActionSize Size => ActionSize.Small;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
        public string TargetCommandBarSiteId => string.Empty;
        public string Category => StringResources.Category_ProjectManagement;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(ManageUsersAction);
        public IEnumerable<IActionLocation> Locations { get; private set; }
        public ManageUsersActionMetaData()
        {
            // Puts the entry in ApplicationMenu.Setup after ManageManualTaskTemplatesAction.
            // ManageCustomersActionMetaData anchors on this Id, so together they ask for the order
            // manual task templates, users, customers.
            Locations = new List<IActionLocation>
            {
                new Desktop.Platform.CommandBars.Extensions.RibbonApplicationMenuLocation() { Path = "ApplicationMenu.Setup", InsertAfter = "ManageManualTaskTemplatesAction" }
            };
        }
    }
}
