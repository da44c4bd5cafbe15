/*
 * Describes a command-bar action to the platform. It supplies the identifier, text, tooltip, icon,
 * category and placement, and names AppStoreIntegrationRibbonAction as the type to run when the
 * action is invoked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.AppStoreIntegration
{
    internal class AppStoreIntegrationActionMetaData : IActionMetaData
    {
        public string Id => "garletorOpenExchange";
        public string Text => StringResources.AppStoreIntegrationRibbonAction_Name;
        public string TooltipText => StringResources.AppStoreIntegrationRibbonAction_Description;
        /// <summary>
        /// The icon comes from the same resource class as the text and tooltip.
        /// </summary>
        public Icon Icon => StringResources.puzzle;
        public ActionSize Size => ActionSize.BeforeResource;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Application;
        /// <summary>
        /// Paired with the Application site type, a null site id names no particular command bar.
        /// </summary>
        public string TargetCommandBarSiteId => null;
        public string Category => StringResources.ActionCategory;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(AppStoreIntegrationRibbonAction);
        public IEnumerable<IActionLocation> Locations { get; private set; }

        public AppStoreIntegrationActionMetaData()
        {
            // The quick access toolbar is the only location. Locations has a private setter, so
            // this constructor is the only place it is filled.
            Locations = new[] { new RibbonQuickAccessToolbarLocationAttribute() };
        }
    }
}
