/*
 * Metadata that registers the select-all action under the id "SelectAllAction" in the
 * application's "EditorView" command bar site, in the editor category. It points to
 * RetargetableSelectAllAction as the type to create.
 */
using System;
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Shared.Actions;

internal class RetargetableSelectAllActionInfo : IActionMetaData
{
    public string Id => "SelectAllAction";
    public string Text => StringResources.SelectAllAction;
    public string TooltipText => StringResources.SelectAllAction_Description;
    public System.Drawing.Icon Icon => ImageResources.SelectAll;

    public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Application;
    public string TargetCommandBarSiteId => "EditorView";
    public string Category => StringResources.Category_Editor;

    public ActionSize Size => ActionSize.Large;

    public bool CanChangeShortcut => true;

    public bool VisibleToUsers => true;

    public Type ActionType => typeof(RetargetableSelectAllAction);
    /// <summary>
    /// An empty location list, so no explicit ribbon or menu placement is declared beyond the
    /// target site.
    /// </summary>
    public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
}
