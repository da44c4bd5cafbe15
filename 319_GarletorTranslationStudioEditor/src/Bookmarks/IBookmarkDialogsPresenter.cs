/*
 * Shows the dialogs for adding a new bookmark or editing an existing one.
 */
namespace Garletor.TranslationStudio.Editor.Bookmarks
{
	public interface IBookmarkDialogsPresenter
	{
		void ShowAddBookmarkDialog();
		void ShowEditBookmarkDialog(Bookmark bookmark);
	}
}
