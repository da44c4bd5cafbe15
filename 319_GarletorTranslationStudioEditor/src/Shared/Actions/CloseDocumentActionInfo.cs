/*
 * Describes the close-document command to the command bar host: its id, icon and resource texts,
 * the editor view's application-level site and a ribbon application menu location. ActionType
 * points at CloseDocumentAction.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Shared.Actions;

/// <summary>
/// Metadata for closing the active document, in the ribbon application menu before the close-all entry.
/// </summary>
internal class CloseDocumentActionInfo : IActionMetaData
{
    /// <summary>
    /// CloseAllDocumentsActionInfo inserts its menu entry after this exact string, so this value
    /// must stay as it is.
    /// </summary>
    public string Id => "CloseDocumentAction";
    public System.Drawing.Icon Icon => PluginResources.CloseDocumentAction_Icon;
    public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Application;
    public string TargetCommandBarSiteId => "EditorView";
    public string Category => StringResources.Category_Editor;
    public string Text => StringResources.CloseDocumentAction_Name;
    public string TooltipText => StringResources.CloseDocumentAction_Description;
    public ActionSize Size => ActionSize.Large;
    public bool CanChangeShortcut => true;
    public bool VisibleToUsers => true;
    public Type ActionType => typeof(CloseDocumentAction);
    /// <summary>
    /// No InsertAfter is given here, so the entry's place is left to the location's defaults.
    /// </summary>
    public IEnumerable<IActionLocation> Locations => new List<IActionLocation> { new RibbonApplicationMenuLocation() };
}
