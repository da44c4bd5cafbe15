/*
 * Holds the fixed registration data for the reject-segment command: id, label, default tooltip,
 * category, extra-large size, EditorView context-menu placement and the RejectSegmentAction type
 * it creates. No state is kept, and each getter returns a constant or a resource string.
 */
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    class RejectSegmentActionInfo : IActionMetaData
    {
        public string Id
        {
            get
            {
                // Identifier string for the command, the kind of id that other metadata classes
                // here refer to through InsertAfter.
                return "RejectSegmentAction";
            }
        }
        public string Text
        {
            get
            {
                return StringResources.RejectSegmentAction;
            }
        }
        public string TooltipText
        {
            get
            {
                return StringResources.RejectSegmentAction_DefaultToolTip;
            }
        }
        public string Category
        {
            get
            {
                return StringResources.Category_Editor;
            }
        }
        public System.Drawing.Icon Icon
        {
            get
            {
                // Null, so unlike the save commands this command has no image.
                return null;
            }
        }
        public ActionSize Size
        {
            get
            {
                // ExtraLarge, a size shared only with the review or sign-off command, while most
                // entries here use Large.
                return ActionSize.ExtraLarge;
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
                return typeof(RejectSegmentAction);
            }
        }
        public IEnumerable<IActionLocation> Locations
        {
            get
            {
                // No additional locations are listed.
                return Array.Empty<IActionLocation>();
            }
        }
    }
}
