/*
 * Supplies fixed metadata for OpenDocumentAction: a large button on the application taskbar rather
 * than the EditorView site used by the editor view commands, with localized name and description,
 * the translate document icon, and the editor category.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class OpenDocumentActionInfo : IActionMetaData
    {
        public string Id
        {
            get { return "OpenDocumentAction"; }
        }
       
        public string Text
        {
            get { return StringResources.OpenDocumentAction_Name; }
        }
       
        public string TooltipText
        {
            get { return StringResources.OpenDocumentAction_Description; }
        }

        public Icon Icon
        {
            get { return ImageResources.TranslateDocument_Icon; }
        }
       
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType
        {
            get { return PluginTargetCommandBarSiteType.ApplicationTaskbar; }
        }
       
        public string TargetCommandBarSiteId
        {
            // An empty id, as opposed to EditorView in the view-site commands.
            get { return string.Empty; }
        }
       
        public string Category
        {
            get { return StringResources.Category_Editor; }
        }
       
        public bool CanChangeShortcut
        {
            // Users may rebind the Shift+Ctrl+O default set on the action.
            get { return true; }
        }
       
        public bool VisibleToUsers
        {
            get { return true; }
        }
       
        public Type ActionType
        {
            // Ties this metadata to the action class it describes.
            get { return typeof(OpenDocumentAction); }
        }
       
        public ActionSize Size
        {
            get { return ActionSize.Large; }
        }
       
        public IEnumerable<IActionLocation> Locations
        {
            // Empty array, never null.
            get { return Array.Empty<IActionLocation>(); }
        }
    }
}
