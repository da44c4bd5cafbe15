/*
 * Action metadata registered under Id "PopDirectionalFormatting" for the "EditorView" control
 * site: it supplies the localized name, the quick-tag category and shortcut settings, and ties the
 * entry to QuickTagPopDirectionalFormattingAction through ActionType.
 */
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions;

class QuickTagPopDirectionalFormattingActionInfo : Platform.Interfaces.CommandBars.IActionMetaData
{
    public string Id => "PopDirectionalFormatting";

    public string Text => StringResources.QuickTagPopDirectionalFormattingAction_Name;

    /// <summary>
    /// The tooltip reuses the name resource instead of a separate string.
    /// </summary>
    public string TooltipText => StringResources.QuickTagPopDirectionalFormattingAction_Name;

    /// <summary>
    /// No icon is supplied for this entry.
    /// </summary>
    public System.Drawing.Icon Icon => null;

    public Platform.Interfaces.CommandBars.ActionSize Size => Platform.Interfaces.CommandBars.ActionSize.Default;

    public Platform.Interfaces.CommandBars.PluginTargetCommandBarSiteType TargetCommandBarSiteType => Platform.Interfaces.CommandBars.PluginTargetCommandBarSiteType.Control;

    public string TargetCommandBarSiteId => "EditorView";

    public string Category => StringResources.Category_Editor_QuickTags;

    public bool CanChangeShortcut => true;

    public bool VisibleToUsers => true;

    public System.Type ActionType => typeof(QuickTagPopDirectionalFormattingAction);

    /// <summary>
    /// This is an empty collection, so no placement is listed, while CanChangeShortcut being true
    /// lets the shortcut be rebound.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Platform.Interfaces.CommandBars.IActionLocation> Locations => [];
}
