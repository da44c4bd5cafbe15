/*
 * Command-bar metadata for TrackChangesAcceptSelectedAction, placed on the contextual "EditorView"
 * site as a normal-size button with a rebindable shortcut. It shares its icon with the
 * accept-and-move-to-next entry. Its tooltip uses the same string as its text rather than a
 * separate tooltip resource.
 */
namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
    using Garletor.Platform.Interfaces.CommandBars;
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    internal class TrackChangesAcceptSelectedActionInfo : IActionMetaData
    {
        public string Id => "ReviewAction_TrackChanges_AcceptSelected";
        public string Text => StringResources.TrackChangesAcceptSelectedChanges;
        public string TooltipText => StringResources.TrackChangesAcceptSelectedChanges;
        public string Category => StringResources.Category_Editor_TrackChanges;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Contextual;
        public string TargetCommandBarSiteId => "EditorView";
        public Icon Icon => ImageResources.TrackChanges_AcceptSelected;
        public ActionSize Size => ActionSize.Normal;
        public Type ActionType => typeof(TrackChangesAcceptSelectedAction);
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
