using System;
using System.Collections.Generic;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Shared.Actions;

/// <summary>
/// Metadata for the concordance search command; the editing view's and the translation memory window's
/// handlers and context menus name it by its id.
/// </summary>
internal class RetargetableConcordanceSearchActionInfo : IActionMetaData
{
    public string Id => "ConcordanceSearchAction";
    public string Text => StringResources.ConcordanceSearchAction_Name;
    public string TooltipText => StringResources.ConcordanceSearchAction_ToolTip;
    public System.Drawing.Icon Icon => ImageResources.ConcordanceSearchAction;

    public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Application;
    public string TargetCommandBarSiteId => "EditorView";
    public string Category => StringResources.Category_Editor;

    public ActionSize Size => ActionSize.Large;

    public bool CanChangeShortcut => true;

    public bool VisibleToUsers => true;

    public Type ActionType => typeof(RetargetableConcordanceSearchAction);

    public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
}
