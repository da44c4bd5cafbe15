/*
 * Command-bar metadata for TrackChangesAction, the track-changes toggle. Its Id matches the string
 * passed to that action's base constructor. It places the toggle as a big button with its own icon
 * and tooltip on the contextual "EditorView" site, with a rebindable shortcut.
 */
namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
    using Garletor.Platform.Interfaces.CommandBars;
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    internal class TrackChangesActionInfo : IActionMetaData
    {
        public string Id => "ReviewAction_TrackChanges";
        public string Text => StringResources.TrackChangesToolBar_ToggleTrackChanges;
        public string TooltipText => StringResources.TrackChangesToolBar_ToggleTrackChanges_ToolTip;
        public string Category => StringResources.Category_Editor_TrackChanges;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Contextual;
        public string TargetCommandBarSiteId => "EditorView";
        public Icon Icon => ImageResources.TrackChangesToggle;
        public ActionSize Size => ActionSize.Big;
        public Type ActionType => typeof(TrackChangesAction);
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
