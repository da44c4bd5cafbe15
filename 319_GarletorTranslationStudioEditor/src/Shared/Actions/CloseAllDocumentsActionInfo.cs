/*
 * Describes the close-all command to the command bar host: its id, icon and resource texts, the
 * editor view's application-level site, and a single ribbon application menu location. ActionType
 * ties this metadata to CloseAllDocumentsAction.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Shared.Actions;

/// <summary>
/// Metadata for closing all documents. The save entry of the application menu goes after this id
/// (SaveDocumentActionInfo), so it must stay stable.
/// </summary>
internal class CloseAllDocumentsActionInfo : IActionMetaData
{
    public string Id => "CloseAllDocumentsAction";
    public System.Drawing.Icon Icon => PluginResources.CloseAllDocumentsAction_Icon;
    public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Application;
    public string TargetCommandBarSiteId => "EditorView";
    public string Category => StringResources.Category_Editor;
    public string Text => StringResources.CloseAllDocumentsAction_Name;
    public string TooltipText => StringResources.CloseAllDocumentsAction_Description;
    public ActionSize Size => ActionSize.Large;
    public bool CanChangeShortcut => true;
    public bool VisibleToUsers => true;
    public Type ActionType => typeof(CloseAllDocumentsAction);
    /// <summary>
    /// InsertAfter names CloseDocumentActionInfo's Id, so this entry follows the close entry in the
    /// menu, and renaming that id breaks the placement. Each read of the property builds a new
    /// list.
    /// </summary>
    public IEnumerable<IActionLocation> Locations => new List<IActionLocation> { new RibbonApplicationMenuLocation { InsertAfter = "CloseDocumentAction" } };
}
