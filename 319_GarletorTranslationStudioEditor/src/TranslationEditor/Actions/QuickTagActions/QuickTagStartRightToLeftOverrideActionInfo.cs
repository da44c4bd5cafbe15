/*
 * Action metadata registered under Id "StartRightToLeftOverride" for the "EditorView" control
 * site: it supplies the localized name, the quick-tag category and shortcut settings, and ties the
 * entry to QuickTagStartRightToLeftOverrideAction through ActionType.
 */
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions;

class QuickTagStartRightToLeftOverrideActionInfo : Platform.Interfaces.CommandBars.IActionMetaData
{
    public string Id => "StartRightToLeftOverride";

    public string Text => StringResources.QuickTagStartRightToLeftOverrideAction_Name;

    /// <summary>
    /// The tooltip repeats the name resource used for Text.
    /// </summary>
    public string TooltipText => StringResources.QuickTagStartRightToLeftOverrideAction_Name;

    /// <summary>
    /// No icon is supplied, so Icon is null.
    /// </summary>
    public System.Drawing.Icon Icon => null;

    public Platform.Interfaces.CommandBars.ActionSize Size => Platform.Interfaces.CommandBars.ActionSize.Default;

    public Platform.Interfaces.CommandBars.PluginTargetCommandBarSiteType TargetCommandBarSiteType => Platform.Interfaces.CommandBars.PluginTargetCommandBarSiteType.Control;

    public string TargetCommandBarSiteId => "EditorView";

    public string Category => StringResources.Category_Editor_QuickTags;

    public bool CanChangeShortcut => true;

    public bool VisibleToUsers => true;

    public System.Type ActionType => typeof(QuickTagStartRightToLeftOverrideAction);

    /// <summary>
    /// This is an empty collection, so no placement is listed, while CanChangeShortcut being true
    /// keeps the shortcut user-editable.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Platform.Interfaces.CommandBars.IActionLocation> Locations => [];
}
