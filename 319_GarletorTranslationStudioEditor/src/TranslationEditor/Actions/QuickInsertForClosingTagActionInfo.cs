/*
 * Supplies fixed registration data for the closing-tag quick-insert command: its id, label,
 * placement in the EditorView context menu, category and the action class to create. Every
 * property returns a constant or a resource string, so the object holds no state.
 */
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    class QuickInsertForClosingTagActionInfo : IActionMetaData
    {
        public string Id
        {
            get
            {
                // Matches the id that QuickInsertForClosingTagAction passes to its base
                // constructor.
                return "Intellisense.QuickInsertForClosingTags";
            }
        }
        public string Text
        {
            get
            {
                return StringResources.QuickInsertForClosingTagsAction_Name;
            }
        }
        public string TooltipText
        {
            get
            {
                // Reuses the name resource, so the tooltip shows the same text as the label.
                return StringResources.QuickInsertForClosingTagsAction_Name;
            }
        }
        public System.Drawing.Icon Icon
        {
            get
            {
                return null;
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
                // Links this metadata to the action class that holds the enablement and Execute
                // logic.
                return typeof(QuickInsertForClosingTagAction);
            }
        }
        public IEnumerable<IActionLocation> Locations
        {
            get
            {
                // Array.Empty returns a shared empty array, so no location is listed beyond the
                // EditorView context-menu site.
                return Array.Empty<IActionLocation>();
            }
        }
    }
}
