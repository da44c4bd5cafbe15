/*
 * Metadata that registers SaveAllDocumentsAction in the application's "EditorView" command bar
 * site, with a large icon, editor category text and a shortcut users may change.
 */
using System;
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Shared.Actions;

internal class SaveAllDocumentsActionInfo : IActionMetaData
{
    #region Implementation of IActionMetaData

    public string Id => "SaveAllDocumentsAction";
    public System.Drawing.Icon Icon => ImageResources.SaveAllDocumentsAction;
    public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Application;
    public string TargetCommandBarSiteId => "EditorView";
    public string Category => StringResources.Category_Editor;
    public string Text => StringResources.SaveAllDocumentsAction_Name;
    public string TooltipText => StringResources.SaveAllDocumentsAction_Description;    
    public ActionSize Size => ActionSize.Large;
    public bool CanChangeShortcut => true;
    public bool VisibleToUsers => true;
    /// <summary>
    /// The type the command bar creates for this metadata; it must match the action class that
    /// carries the Ctrl+Shift+S shortcut.
    /// </summary>
    public Type ActionType => typeof(SaveAllDocumentsAction);
    /// <summary>
    /// No explicit locations are declared, so placement comes only from the target site above.
    /// </summary>
    public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

    #endregion
}
