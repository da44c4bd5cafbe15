/*
 * A command shown in the bookmarks editor ribbon group and the editor document context menu that
 * opens the add-bookmark dialog on the shared bookmarks view model. Initialize subscribes to the
 * editor's ActiveDocumentChanged, so the command is enabled only while a document is open.
 */
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;

namespace Garletor.TranslationStudio.Plugins.Bookmarks
{
	[Action("Plugin.Bookmarks.AddBookmarkAction", typeof(EditorController),
     Icon = "bookmark_blue_add",
     Name = "AddBookmarkAction_Name", 
     Description = "AddBookmarkAction_Description")]
	[ActionLayout(typeof(BookmarksEditorRibbonGroup), 100, DisplayType.Large)]
	[ActionLayout(typeof(TranslationStudioDefaultContextMenus.EditorDocumentContextMenuLocation), 10, DisplayType.Large)]
	class AddBookmarkAction : Garletor.Desktop.IntegrationApi.AbstractAction
	{
		public override void Initialize()
		{
			var editorController =
				TelvoDex.Application.GetController<EditorController>();
			editorController.ActiveDocumentChanged += (sender, e) => UpdateEnabled();
			// The event fires only on later changes, so the current state is computed once here.
			UpdateEnabled();
		}

		private void UpdateEnabled()
		{
			var editorController = TelvoDex.Application.GetController<EditorController>();
			Enabled = editorController.ActiveDocument != null;
		}

		protected override void Execute()
		{
			BookmarksViewModel.Instance.ShowAddBookmarkDialog();
		}
	}
}
