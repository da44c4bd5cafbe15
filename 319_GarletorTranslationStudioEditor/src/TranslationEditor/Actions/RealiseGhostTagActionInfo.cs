/*
 * Describes the ghost-tag restore command to the command-bar system: id, texts, icon, size,
 * context-menu placement and action type. All values are fixed or come from resources.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    class RealiseGhostTagActionInfo : IActionMetaData
    {   
        public string Id
        {
            // The same id string that RealiseGhostTagAction passes to its base constructor.
            get { return "RealiseGhostTagAction"; }
        }
        public string Text
        {
            // Comes from PluginResources, as the action's own name does, while the tooltip and
            // category come from StringResources.
            get { return PluginResources.RealiseGhostTagAction_Name; }
        }
        public string TooltipText
        {
            get { return StringResources.RealiseGhostTagAction_ToolTipText; }
        }     
        public string Category
        {
            get { return StringResources.Category_Editor; }
        }
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType
        {
            get { return PluginTargetCommandBarSiteType.ContextMenu; }
        }
        public string TargetCommandBarSiteId
        {
            get { return "EditorView"; }
        }
        public Icon Icon
        {
            get { return ImageResources.RealiseGhostTagAction; }
        }
        public ActionSize Size
        {
            get { return ActionSize.Large; }
        }

        public bool CanChangeShortcut
        {
            get { return true; }
        }
        public bool VisibleToUsers
        {
            get { return true; }
        }
        public Type ActionType
        {
            get { return typeof(RealiseGhostTagAction); }
        }

        public IEnumerable<IActionLocation> Locations
        {
            get
            {
                // An empty sequence, so it lists no locations beyond the EditorView context-menu
                // site.
                return Array.Empty<IActionLocation>();
            }
        }
    }
}
