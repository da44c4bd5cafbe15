/*
 * Registers the in-place save-as command: id, texts, floppy-disk icon, EditorView context-menu
 * site, category and action type. Unlike most entries here, it also lists one ribbon
 * application-menu location, which places the command after the save-target-as entry.
 */
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    class SaveDocumentAsActionInfo : IActionMetaData
    {
        public string Id
        {
            get
            {
                // Identifier for SaveDocumentAsAction. It differs from the SaveDocumentCopyAs id
                // even though both commands show the same icon.
                return "SaveDocumentAs";
            }
        }
        public string Text
        {
            get
            {
                return StringResources.SaveDocumentAsAction_Name;
            }
        }
        public string TooltipText
        {
            get
            {
                return StringResources.SaveDocumentAsAction_Description;
            }
        }
        public System.Drawing.Icon Icon
        {
            get
            {
                // The same icon as the copy-as command. The two actions are told apart by their
                // project checks: in-place here, not in-place there.
                return ImageResources.floppy_disk_edit;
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
        public ActionSize Size
        {
            get
            {
                return ActionSize.Large;
            }
        }
        public Type ActionType
        {
            get
            {
                return typeof(SaveDocumentAsAction);
            }
        }
        public IEnumerable<IActionLocation> Locations
        {
            get
            {
                // A new list is built on each get, holding a single ribbon menu location.
                return new List<IActionLocation>()
                {
                    new RibbonApplicationMenuLocation()
                    {
                        // Names the SaveTargetAs id from SaveTargetAsActionInfo, which itself sits
                        // after SaveDocument. This gives the order SaveDocument, SaveTargetAs,
                        // then this command.
                        InsertAfter = "SaveTargetAs"
                    }
                };
            }
        }
    }
}
