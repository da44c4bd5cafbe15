/*
 * Adds an editor command that opens the add-bookmark dialog, shown in the editor view's command
 * bars and in the document context menu. The metadata class tells the platform where the command
 * goes and which action type to create. The action stays enabled only while the editor service
 * reports an active document.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Bookmarks.Ribbon
{
    class AddBookmarkActionInfo : IActionMetaData
    {
		public string Id => @"Plugin.Bookmarks.AddBookmarkAction";
		public string Text => StringResources.AddBookmarkAction_Name;
	    public string TooltipText => StringResources.AddBookmarkAction_Description;
	    public Icon Icon => ImageResources.bookmark_blue_add;
	    public ActionSize Size => ActionSize.Large;
	    public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.CommandBars;
	    public string TargetCommandBarSiteId => "EditorView";
	    public string Category => StringResources.Category_Editor;
	    public bool CanChangeShortcut => true;
	    public bool VisibleToUsers => true;
	    public Type ActionType => typeof(AddBookmarkAction);
	    /// <summary>
	    /// The context-menu entry is placed after the item with id
	    /// AdvancedDisplayFilter.FilterTarget in the editor document context menu.
	    /// </summary>
	    public IEnumerable<IActionLocation> Locations => new List<IActionLocation>
		    {
			    new ContextMenulocation(@"EditorView_DocumentContextMenu",string.Empty){InsertAfter =  @"AdvancedDisplayFilter.FilterTarget" }
		    };
    }
    
    class AddBookmarkAction : AbstractAction
    {
	    private readonly IEditorService _editorService;

	    private readonly IBookmarkDialogsPresenter _bookmarkDialogsPresenter;

	    public AddBookmarkAction(IEditorService editorService, IBookmarkDialogsPresenter bookmarkDialogsPresenter)
	    {
		    _editorService = editorService;
		    _bookmarkDialogsPresenter = bookmarkDialogsPresenter;
		    // The handler is subscribed first and Enabled is then seeded from the current
		    // ActiveDocument. This covers a document already open when the action is built as well
		    // as later switches, and the command starts disabled when no document is open.
		    _editorService.ActiveDocumentChanged += _editorService_ActiveDocumentChanged;

		    Enabled = _editorService.ActiveDocument != null;
	    }

	    private void _editorService_ActiveDocumentChanged(IDocument document)
	    {
		    Enabled = document != null;
	    }

	    public override void Execute()
	    {
		    _bookmarkDialogsPresenter.ShowAddBookmarkDialog();
	    }
    }
}
