/*
 * Adds a command that jumps, through the bookmark navigator, to the last-segment auto bookmark in
 * any project. Its enabled state mirrors the navigator's HasLastSegmentAnywhere check, which is
 * read at construction and read again on every AutoBookmarksUpdated event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Bookmarks.Ribbon
{
    class GotoLastSegmentAnywhereActionInfo : IActionMetaData
    {
		public string Id => @"Plugin.Bookmarks.GotoLastSegmentAnywhereAction";
		public string Text => StringResources.GotoLastSegmentAnywhereAction_Name;
	    public string TooltipText => StringResources.GotoLastSegmentAnywhereAction_Description;
	    public Icon Icon => ImageResources.bookmark_blue_next;
	    public ActionSize Size => ActionSize.Large;
	    public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.CommandBars;
	    public string TargetCommandBarSiteId => "EditorView";
	    public string Category => StringResources.Category_Editor;
	    public bool CanChangeShortcut => true;
	    public bool VisibleToUsers => true;
	    public Type ActionType => typeof(GotoLastSegmentAnywhereAction);
	    public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

    class GotoLastSegmentAnywhereAction : AbstractAction
    {
	    private readonly IBookmarkNavigator _navigator;

	    public GotoLastSegmentAnywhereAction(IBookmarkNavigator navigator)
	    {
		    _navigator = navigator;

		    Enabled = _navigator.HasLastSegmentAnywhere();

		    // The state is queried from the navigator again rather than taken from the event
		    // arguments, so the button follows the navigator's current answer.
		    _navigator.AutoBookmarksUpdated += (sender, args) =>
		    {
			    Enabled = _navigator.HasLastSegmentAnywhere();
		    };
	    }

	    /// <summary>
	    /// All navigation is delegated to the navigator, and the action keeps no state beyond
	    /// Enabled.
	    /// </summary>
	    public override void Execute()
	    {
		    _navigator.GoToLastSegmentAnywhere();
	    }
    }
}
