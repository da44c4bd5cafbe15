/*
 * Supplies fixed command bar metadata for PrintPreviewAction: a large button in the EditorView
 * view site, filed under the reports category instead of the editor category the other editor
 * commands use, with localized name and description and the printer_view icon.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class PrintPreviewActionInfo : IActionMetaData
    {
        public string Id
        {
            // The id carries a FileRibbonTab prefix even though the site type is the EditorView
            // view site.
            get { return "FileRibbonTab_PrintPreviewAction"; }
        }
        public string Text
        {
            get { return StringResources.PrintPreviewAction_Name; }
        }
        public string TooltipText
        {
            get { return StringResources.PrintPreviewAction_Description; }
        }
        public Icon Icon
        {
            get { return ImageResources.printer_view; }
        }
        public ActionSize Size
        {
            get { return ActionSize.Large; }
        }
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType
        {
            get { return PluginTargetCommandBarSiteType.ViewSite; }
        }
        public string TargetCommandBarSiteId
        {
            get { return "EditorView"; }
        }
        public string Category
        {
            get { return StringResources.Category_Reports; }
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
            // Links this metadata to the action class it describes.
            get { return typeof(PrintPreviewAction); }
        }
        public IEnumerable<IActionLocation> Locations
        {
            // Empty array, never null.
            get { return Array.Empty<IActionLocation>(); }
        }
    }
}
