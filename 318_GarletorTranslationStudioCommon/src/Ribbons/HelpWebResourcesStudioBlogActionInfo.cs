/*
 * Describes the ribbon button that opens the blog web page. It gives the button's id, localized
 * text and tooltip, large icon and help category. It also names HelpWebResourcesStudioBlogAction
 * as the action type behind the button. The constructor places the button in the help ribbon's web
 * resources group.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Common.Ribbons
{
    internal class HelpWebResourcesStudioBlogActionInfo : IActionMetaData
    {
        public string Id => "helpWebResourcesStudioBlogAction";

        public string Text => StringResources.HelpWebResourcesStudioBlogAction_Name;

        public string TooltipText => StringResources.HelpWebResourcesStudioBlogAction_Description;

        public Icon Icon => ImageResources.HelpWebResources;

        public ActionSize Size => ActionSize.Large;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;

        public string TargetCommandBarSiteId => null;

        public string Category => StringResources.Category_Help;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(HelpWebResourcesStudioBlogAction);

        public IEnumerable<IActionLocation> Locations { get; }

        public HelpWebResourcesStudioBlogActionInfo()
        {
            // InsertAfter names the Id of the events action info, so this button sits directly
            // after that one. If that Id changes, this value must change with it.
            var locations = new List<IActionLocation>
            {
                new RibbonGroupLocation
                {
                    Path = "helpRibbon/webResourcesRibbonGroup",
                    InsertAfter = "HelpWebResourcesDrarovexEventsAction"
                }
            };

            Locations = locations;
        }
    }
}
