/*
 * Describes the cancel-term action to the command-bar platform as fixed metadata: its id, a name
 * shown as both label and tooltip, no icon, the editor view's command-bar site as target, and
 * CancelTerm as the type that runs the action.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions
{
    internal class CancelTermActionInfo : IActionMetaData
    {
        public string Id => "MultiTermCancelTermAction";
        public string Text => StringResources.CancelTermAction_Name;
        public string TooltipText => StringResources.CancelTermAction_Name;
        public Icon Icon => null;
        public ActionSize Size
        {
            get;
        }

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.CommandBarSite;
        public string TargetCommandBarSiteId => EditorViewCommandBarSite.Id;
        public string Category => StringResources.Category_Editor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(CancelTerm);
        /// <summary>
        /// No extra locations are listed beyond the target site.
        /// </summary>
        public IEnumerable<IActionLocation> Locations { get; } = Array.Empty<IActionLocation>();
    }
}
