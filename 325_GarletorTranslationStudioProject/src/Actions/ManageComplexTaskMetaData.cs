/*
 * Declares the manage-complex-tasks command as a small ribbon entry in the project management
 * category, bound to ManageComplexTasksAction. Its Locations list is built once in the constructor
 * to also place the command in the application menu.
 */
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
    internal class ManageComplexTaskMetaData : IActionMetaData
    {
        public string Id => "ManageComplexTasksAction";
        public string Text => StringResources.ManageComplexTasksAction_Name;
        public string TooltipText => StringResources.ManageComplexTasksAction_Description;
        public Icon Icon => ImageResources.ManageComplexTasksAction_Icon;
        public ActionSize Size => ActionSize.Small;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
        public string TargetCommandBarSiteId => string.Empty;
        public string Category => StringResources.Category_ProjectManagement;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(ManageComplexTasksAction);
        public IEnumerable<IActionLocation> Locations { get; private set; }
        public ManageComplexTaskMetaData()
        {
            // Asks for a spot in the ApplicationMenu.Setup group right after
            // ManageProjectTemplatesAction. That is the id ManageProjectTemplatesActionMetaData
            // declares, so the two strings must change together.
            Locations = new List<IActionLocation>
            {
                new Desktop.Platform.CommandBars.Extensions.RibbonApplicationMenuLocation() { Path = "ApplicationMenu.Setup", InsertAfter = "ManageProjectTemplatesAction" }
            };
        }
    }
}
