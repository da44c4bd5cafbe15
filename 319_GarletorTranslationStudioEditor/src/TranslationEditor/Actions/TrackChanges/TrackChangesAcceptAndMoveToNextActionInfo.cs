/*
 * Command-bar metadata for the accept-and-move-to-next command. The Id must equal the string that
 * TrackChangesAcceptAndMoveToNextAction passes to its base constructor, because that string is
 * what ties this description to the action. It places the action as a big button on the contextual
 * "EditorView" site, lets users rebind its shortcut, and adds no extra locations.
 */
namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.TrackChanges
{
    using Garletor.Platform.Interfaces.CommandBars;
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    internal class TrackChangesAcceptAndMoveToNextActionInfo : IActionMetaData
    {
        public string Id => "ReviewAction_TrackChanges_AcceptAndMoveToNext";
        public string Text => StringResources.TrackChangesAcceptChangeAndMoveToNext;
        public string TooltipText => StringResources.TrackChangesAcceptChangeAndMoveToNext_ToolTip;
        public string Category => StringResources.Category_Editor_TrackChanges;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Contextual;
        public string TargetCommandBarSiteId => "EditorView";
        public Icon Icon => ImageResources.TrackChanges_AcceptSelected;
        public ActionSize Size => ActionSize.Big;
        public Type ActionType => typeof(TrackChangesAcceptAndMoveToNextAction);
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
