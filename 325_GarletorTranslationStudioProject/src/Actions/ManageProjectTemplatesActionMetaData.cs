/*
 * Declares the manage-project-templates command as a small ribbon entry in the project management
 * category, bound to ManageProjectTemplatesAction and using the project template icon. Its
 * constructor adds one application menu location.
 */
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
    internal class ManageProjectTemplatesActionMetaData : IActionMetaData
    {
        public string Id => "ManageProjectTemplatesAction";
        public string Text => StringResources.ManageProjectTemplatesAction_Name;
        public string TooltipText => StringResources.ManageProjectTemplatesAction_Description;
        public Icon Icon => ImageResources.ProjectTemplateAction_Icon;
        public ActionSize Size => ActionSize.Small;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
        public string TargetCommandBarSiteId => string.Empty;
        public string Category => StringResources.Category_ProjectManagement;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(ManageProjectTemplatesAction);
        public IEnumerable<IActionLocation> Locations { get; private set; }
        public ManageProjectTemplatesActionMetaData()
        {
            // Places the entry in ApplicationMenu.Setup after ManageServerConnectionsAction. This
            // Id is in turn the anchor ManageComplexTaskMetaData uses, so that string and this Id
            // must stay in step.
            Locations = new List<IActionLocation>
            {
                new Desktop.Platform.CommandBars.Extensions.RibbonApplicationMenuLocation() { Path = "ApplicationMenu.Setup", InsertAfter = "ManageServerConnectionsAction" }
            };
        }
    }
}
