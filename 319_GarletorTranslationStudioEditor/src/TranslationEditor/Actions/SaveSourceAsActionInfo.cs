/*
 * Supplies registration data for the save-source-as command: id, name and description resources,
 * its own icon, large size, EditorView context-menu site, category and the SaveSourceAsAction
 * type. Each property returns a fixed value or a resource, so repeated reads give the same result.
 */
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    class SaveSourceAsActionInfo : IActionMetaData
    {
        public string Id
        {
            get
            {
                // Identifier string for the command, kept separate from the SaveTargetAs id that
                // is used in the ribbon ordering.
                return "SaveSourceAs";
            }
        }
        public string Text
        {
            get
            {
                return StringResources.SaveSourceAsAction_Name;
            }
        }
        public string TooltipText
        {
            get
            {
                return StringResources.SaveSourceAsAction_Description;
            }
        }
        public System.Drawing.Icon Icon
        {
            get
            {
                return ImageResources.SaveSourceAsAction;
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
                // Points at SaveSourceAsAction, whose enablement and Execute logic carry the
                // behaviour behind this entry.
                return typeof(SaveSourceAsAction);
            }
        }
        public IEnumerable<IActionLocation> Locations
        {
            get
            {
                // Empty, so unlike the target and document save-as entries it adds no ribbon
                // application-menu location.
                return Array.Empty<IActionLocation>();
            }
        }
    }
}
