/*
 * Declares the custom project task command as a small ribbon entry in the project management
 * category. It has a localized name and tooltip, is bound to CustomProjectTaskAction and declares
 * no extra locations.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
	internal class CustomProjectTaskActionMetaData : IActionMetaData
	{
        public string Id => "CustomProjectTaskAction";

        public string Text => StringResources.CustomProjectTaskAction_Name;

        public string TooltipText => StringResources.CustomProjectTaskAction_Description;

        /// <summary>
        /// Returns null, so this entry supplies text but no image.
        /// </summary>
        public Icon Icon => null;

        public ActionSize Size => ActionSize.Small;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;

        public string TargetCommandBarSiteId => string.Empty;

        public string Category => StringResources.Category_ProjectManagement;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(CustomProjectTaskAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
