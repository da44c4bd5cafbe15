/*
 * Describes the QuickSilver STagger command to the command-bar system: a fixed Id, localized name
 * and tooltip, icon, Window category, and the action class to create.
 */
using System;
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.UI.Actions
{
    class LaunchSTaggerForQuickSilverActionInfo : IActionMetaData
    {
        public string Id => "LaunchSTaggerForQuickSilverAction";

        public string Text => StringResources.LaunchSTaggerForQuickSilverAction_Name;

        public string TooltipText => StringResources.LaunchSTaggerForQuickSilverAction_Description;

        public System.Drawing.Icon Icon => ImageResources.S_TaggerForQuicksilver;

        /// <summary>
        /// Size and target site type are the default enum values. No site id and an empty location
        /// list are given, so no placement is set here.
        /// </summary>
        public ActionSize Size => default(ActionSize);

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => default(PluginTargetCommandBarSiteType);

        public string TargetCommandBarSiteId => null;

        public string Category => StringResources.Category_Window;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        /// <summary>
        /// Links this metadata to the action class whose Execute does the launch.
        /// </summary>
        public Type ActionType => typeof(LaunchSTaggerForQuickSilverAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
