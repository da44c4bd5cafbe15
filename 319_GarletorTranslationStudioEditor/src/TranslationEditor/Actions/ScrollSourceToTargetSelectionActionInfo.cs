/*
 * Holds fixed registration data for the scroll-source-to-target command: id, name and description
 * resources, scroll icon, large size, EditorView context-menu placement, editor category and
 * action type. The values do not depend on any document. ScrollSourceToTargetSelectionAction
 * decides at run time whether the command is enabled.
 */
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    class ScrollSourceToTargetSelectionActionInfo : IActionMetaData
    {
        public string Id
        {
            get
            {
                // Identifier string for the command, ending in the Action suffix as the
                // RealiseGhostTagAction and RejectSegmentAction ids do.
                return "ScrollSourceToTargetSelectionAction";
            }
        }
        public string Text
        {
            get
            {
                return StringResources.ScrollSourceToTargetSelectionAction_Name;
            }
        }
        public string TooltipText
        {
            get
            {
                return StringResources.ScrollSourceToTargetSelectionAction_Description;
            }
        }
        public System.Drawing.Icon Icon
        {
            get
            {
                return ImageResources.scroll_replace;
            }
        }
        public ActionSize Size
        {
            get
            {
                return ActionSize.Large;
            }
        }
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType
        {
            get
            {
                return PluginTargetCommandBarSiteType.ContextMenu;
            }
        }
        public string TargetCommandBarSiteId
        {
            get
            {
                return "EditorView";
            }
        }
        public string Category
        {
            get
            {
                return StringResources.Category_Editor;
            }
        }
        public bool CanChangeShortcut
        {
            get
            {
                return true;
            }
        }
        public bool VisibleToUsers
        {
            get
            {
                return true;
            }
        }
        public Type ActionType
        {
            get
            {
                // ScrollSourceToTargetSelectionAction, which disables itself while the view
                // auto-scrolls its source.
                return typeof(ScrollSourceToTargetSelectionAction);
            }
        }
        public IEnumerable<IActionLocation> Locations
        {
            get
            {
                // No locations are listed beyond the context-menu site.
                return Array.Empty<IActionLocation>();
            }
        }
    }
}
