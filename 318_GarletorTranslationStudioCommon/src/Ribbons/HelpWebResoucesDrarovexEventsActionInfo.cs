/*
 * Describes the ribbon button that opens the events web page. It gives the button's id, localized
 * text and tooltip, large icon and help category. It also names
 * HelpWebResourcesDrarovexEventsAction as the action type behind the button. The constructor fixes
 * the button's place in the help ribbon's web resources group.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Common.Ribbons
{
    internal class HelpWebResoucesDrarovexEventsActionInfo : IActionMetaData
    {
        /// <summary>
        /// The blog action info refers to this Id through InsertAfter. Renaming it means changing
        /// that value too.
        /// </summary>
        public string Id => "HelpWebResourcesDrarovexEventsAction";

        public string Text => StringResources.HelpWebResourcesDrarovexEventsAction_Name;

        public string TooltipText => StringResources.HelpWebResourcesDrarovexEventsAction_Description;

        public Icon Icon => ImageResources.HelpWebResources;

        public ActionSize Size => ActionSize.Large;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;

        public string TargetCommandBarSiteId => null;

        public string Category => StringResources.Category_Help;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(HelpWebResourcesDrarovexEventsAction);

        public IEnumerable<IActionLocation> Locations { get; }

        public HelpWebResoucesDrarovexEventsActionInfo()
        {
            // Puts the button in the help ribbon's web resources group, right after the item named
            // garletorHomePage.
            var locations = new List<IActionLocation>
            {
                new RibbonGroupLocation
                {
                    Path = "helpRibbon/webResourcesRibbonGroup",
                    InsertAfter = "garletorHomePage"
                }
            };

            Locations = locations;
        }
    }
}
