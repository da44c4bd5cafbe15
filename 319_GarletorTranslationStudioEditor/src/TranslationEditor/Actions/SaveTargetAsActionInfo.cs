/*
 * Registers the save-target-as command with fixed metadata. Besides the EditorView context-menu
 * site, it lists one ribbon application-menu location after the SaveDocument entry. Its id is also
 * the anchor that SaveDocumentAsActionInfo names, so the two entries form a chain in the
 * application menu.
 */
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    class SaveTargetAsActionInfo : IActionMetaData
    {
        public string Id
        {
            get
            {
                // SaveDocumentAsActionInfo's InsertAfter refers to this string, so renaming it
                // means changing that string too.
                return "SaveTargetAs";
            }
        }
        public string Text
        {
            get
            {
                return StringResources.SaveTargetAsAction_Name;
            }
        }
        public string TooltipText
        {
            get
            {
                return StringResources.SaveTargetAsAction_Description;
            }
        }
        public System.Drawing.Icon Icon
        {
            get
            {
                // A dedicated icon, distinct from the floppy-disk icon used by the document
                // save-as commands.
                return ImageResources.SaveTargetAsAction;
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
                return typeof(SaveTargetAsAction);
            }
        }
        public IEnumerable<IActionLocation> Locations
        {
            get
            {
                // Built fresh on every get, holding one location.
                return new List<IActionLocation>()
                {
                    new RibbonApplicationMenuLocation()
                    {
                        // Places this command after the entry with id SaveDocument. Together with
                        // SaveDocumentAsActionInfo, this gives the sequence SaveDocument,
                        // SaveTargetAs, SaveDocumentAs.
                        InsertAfter = "SaveDocument"
                    }
                };
            }
        }
    }
}
