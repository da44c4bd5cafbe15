/*
 * Describes the command that runs CustomerExperienceFeedbackOptionsAction. Its id, labels, icon
 * and category come from resources. The constructor places it on the ribbon in the help actions
 * group, right after the license dialog action. It targets no command bar site, so that ribbon
 * location is the only placement given here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Common.CustomerExperienceFeedback
{
    class CustomerExperienceFeedbackOptionsActionInfo: IActionMetaData
    {
        public string Id => "CustomerExperienceFeedbackOptionsAction";
        public string Text => StringResources.CustomerExperienceFeedbackOptionsAction_Name;
        public string TooltipText => StringResources.CustomerExperienceFeedbackOptionsAction_Description;
        public Icon Icon => ImageResources.CustomerExperienceFeedbackOptionsAction_Icon;
        /// <summary>
        /// default(ActionSize) leaves the size at the enum's zero value.
        /// </summary>
        public ActionSize Size => default(ActionSize);
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.None;
        public string TargetCommandBarSiteId => null;
        public string Category => StringResources.Category_Window;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
         
        /// <summary>
        /// Set only in the constructor, and the private setter stops callers from replacing the
        /// list.
        /// </summary>
        public IEnumerable<IActionLocation> Locations { get; private set; }
        public Type ActionType => typeof(CustomerExperienceFeedbackOptionsAction);

        public CustomerExperienceFeedbackOptionsActionInfo()
        {
            //set up the ribbon locations
            var locations = new List<IActionLocation>();

            // InsertAfter names the action that this entry follows within the help actions ribbon
            // group.
            locations.Add(new RibbonGroupLocation()
            {
                Path = "helpRibbon/helpActionsRibbonGroup",
                InsertAfter = "ShowLicenseDialogAction"
            });

            Locations = locations;
        }
    }
}
