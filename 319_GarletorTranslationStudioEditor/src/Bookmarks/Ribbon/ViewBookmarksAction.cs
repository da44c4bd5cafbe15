/*
 * Adds a command that brings the bookmarks panel into view. It first switches to the editor view
 * through the view switcher. If the studio window's active view is then a docking view, it finds
 * the view part with id BookmarksViewPart, shows it and makes it the active part. When the active
 * view is not a docking view or has no such part, only the view switch takes effect.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Bookmarks.Ribbon
{
    class ViewBookmarksActionInfo : IActionMetaData
    {
		public string Id { get { return @"Plugin.Bookmarks.ViewBookmarksAction"; } }
		public string Text { get { return StringResources.ViewBookmarksAction_Name; } }
	    public string TooltipText { get { return StringResources.ViewBookmarksAction_Description; } }
	    public Icon Icon { get { return ImageResources.bookmarks; } }
	    public ActionSize Size { get { return ActionSize.Large; } }
	    public PluginTargetCommandBarSiteType TargetCommandBarSiteType { get { return PluginTargetCommandBarSiteType.CommandBars; } }
	    public string TargetCommandBarSiteId { get { return "EditorView"; } }
	    public string Category { get { return StringResources.Category_Editor; } }
	    public bool CanChangeShortcut { get { return true; } }
	    public bool VisibleToUsers { get { return true; } }
	    public Type ActionType { get { return typeof(ViewBookmarksAction); } }
	    public IEnumerable<IActionLocation> Locations { get { return Array.Empty<IActionLocation>(); } }
	}

    class ViewBookmarksAction : AbstractAction
    {
		private readonly IStudioWindow _studioWindow;
		private readonly IViewSwitcher _viewSwitcher;

		public ViewBookmarksAction(IStudioWindow studioWindow, IViewSwitcher viewSwitcher)
		{
			_studioWindow = studioWindow;
			_viewSwitcher = viewSwitcher;
		}

		public override void Execute()
		{
			// switch to editor view
			_viewSwitcher.SwitchToEditorView();

			// activate bookmarks view part
			if (_studioWindow.ActiveView is AbstractDockingView editorView)
			{
				// ActiveView is read after SwitchToEditorView, so the lookup runs against the view
				// that is active after the switch. The id must match exactly.
				var viewPart = editorView.ViewParts.FirstOrDefault(v => v.Id == "BookmarksViewPart");

				if (viewPart != null)
				{
					// ShowViewPart is called before ActiveViewPart is assigned, so the panel is
					// made visible first and then selected.
					editorView.ShowViewPart(viewPart);
					editorView.ActiveViewPart = viewPart;
				}
			}
		}
	}
}
