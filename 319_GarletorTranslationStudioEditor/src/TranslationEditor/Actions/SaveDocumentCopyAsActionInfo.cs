/*
 * Provides the fixed metadata for the save-a-copy command: id, name and description resources,
 * floppy-disk icon, large size, EditorView context-menu site, category and action type. All
 * getters return constants or resource values.
 */
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    class SaveDocumentCopyAsActionInfo : IActionMetaData
    {
        public string Id
        {
            get
            {
                // Distinct from the SaveDocumentAs id, although the two commands share an icon.
                return "SaveDocumentCopyAs";
            }
        }
        public string Text
        {
            get
            {
                return StringResources.SaveDocumentCopyAsAction_Name;
            }
        }
        public string TooltipText
        {
            get
            {
                return StringResources.SaveDocumentCopyAsAction_Description;
            }
        }
        public System.Drawing.Icon Icon
        {
            get
            {
                // The same floppy_disk_edit icon as the in-place save-as command. The two actions'
                // project checks, in-place against not in-place, leave at most one of them enabled
                // for a given project.
                return ImageResources.floppy_disk_edit;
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
                // Maps this metadata to SaveDocumentCopyAsAction, which calls SaveBilingualAs with
                // true.
                return typeof(SaveDocumentCopyAsAction);
            }
        }
        public IEnumerable<IActionLocation> Locations
        {
            get
            {
                // Unlike SaveDocumentAsActionInfo, this lists no ribbon application-menu location.
                return Array.Empty<IActionLocation>();
            }
        }
    }
}
