/*
 * Adds a command to the editor view's command bars that opens the bookmark configuration dialog.
 * The metadata class points the platform at ConfigureBookmarksAction and adds no extra locations.
 * The action passes its injected bookmark repository to a dialog that it creates anew on every
 * run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.Bookmarks.Ribbon
{
    class ClearBookmarksActionInfo : IActionMetaData
    {
		public string Id { get { return @"Plugin.Bookmarks.ConfigureBookmarksAction"; } }
		public string Text { get { return StringResources.ConfigureBookmarksAction_Name; } }
	    public string TooltipText { get { return StringResources.ConfigureBookmarksAction_Description; } }
	    public Icon Icon { get { return ImageResources.bookmarks_preferences; } }
	    public ActionSize Size { get { return ActionSize.Large; } }
	    public PluginTargetCommandBarSiteType TargetCommandBarSiteType { get { return PluginTargetCommandBarSiteType.CommandBars; } }
	    public string TargetCommandBarSiteId { get { return "EditorView"; } }
	    public string Category { get { return StringResources.Category_Editor; } }
	    public bool CanChangeShortcut { get { return true; } }
	    public bool VisibleToUsers { get { return true; } }
	    public Type ActionType { get { return typeof(ConfigureBookmarksAction); } }
	    public IEnumerable<IActionLocation> Locations { get { return Array.Empty<IActionLocation>(); } }
	}

    class ConfigureBookmarksAction : AbstractAction
    {
		private readonly IBookmarkRepository _bookmarkRepository;

		public ConfigureBookmarksAction(IBookmarkRepository bookmarkRepository)
		{
			_bookmarkRepository = bookmarkRepository;
		}

		public override void Execute()
		{
			// The dialog is created on each run and disposed by the using block once ShowDialog
			// returns. Form.ActiveForm becomes its owner, and it is null when none of the
			// application's forms is active.
			using (var dialog = new ConfigureBookmarksDialog(_bookmarkRepository))
			{
				dialog.ShowDialog(Form.ActiveForm);
			}
		}
	}
}
