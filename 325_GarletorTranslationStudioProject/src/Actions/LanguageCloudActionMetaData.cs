/*
 * Describes the Language Cloud command to the desktop platform. It gives the id, localized
 * caption, tooltip and category, and places the command as a big ribbon button with no icon. It
 * also names the action class the platform runs when the command is clicked, which is
 * LanguageCloudAction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Common;
using LicensedFeature = Garletor.Desktop.Platform.LicensedFeatureAttribute;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
    internal class LanguageCloudActionMetaData : IActionMetaData
    {
        public string Id => "LanguageCloudAction";
        public string Text => StringResources.LanguageCloudAction_Name;
        public string TooltipText => StringResources.LanguageCloudAction_Description;
        public Icon Icon => null; 
        public ActionSize Size => ActionSize.Big;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
        public string TargetCommandBarSiteId => string.Empty;
        public string Category => StringResources.Category_ProjectManagement;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public IEnumerable<IActionLocation> Locations { get; private set; }
        /// <summary>
        /// Links this metadata to LanguageCloudAction, whose Execute opens the cloud web page.
        /// </summary>
        public Type ActionType => typeof(LanguageCloudAction);
        public LanguageCloudActionMetaData()
        {
            // Exactly one location is registered, so the command appears in a single ribbon group.
            var locations = new List<IActionLocation>
            {
                new RibbonGroupLocation
                {
                    Path = ""
                }
            };
            Locations = locations;
        }
    }
}
