/*
 * Declares the complete-project command to the command bar platform. It has a fixed id, localized
 * text and tooltip, and an icon. It appears as a small ribbon entry in the project management
 * category and is bound to the CompleteProjectAction type.
 */
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
    internal class CompleteProjectActionMetaData : IActionMetaData
    {
        public string Id => "CompleteProjectAction";
        public string Text => StringResources.CompleteProjectAction_Name;
        public string TooltipText => StringResources.CompleteProjectAction_Description;
        public Icon Icon => ImageResources.CompleteProjectAction_Icon;
        public ActionSize Size => ActionSize.Small;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
        public string TargetCommandBarSiteId => string.Empty;
        public string Category => StringResources.Category_ProjectManagement;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(CompleteProjectAction);
        /// <summary>
        /// Returns a shared empty array, so this action declares no locations beyond its ribbon
        /// site.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
