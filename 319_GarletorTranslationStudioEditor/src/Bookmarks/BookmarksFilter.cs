namespace Garletor.TranslationStudio.Editor.Bookmarks
{
	/// <summary>
	/// Enumeration describing the set of bookmarks that should be shown
	/// in the bookmarks control.
	/// </summary>
	public enum BookmarksFilter
	{
		/// <summary>
		/// Show all bookmarks, regardless of which documents are open.
		/// </summary>
		AnyDocument,

		/// <summary>
		/// Show all bookmarks relating to a document that is open.
		/// </summary>
		AllOpenDocuments,

		/// <summary>
		/// Show only bookmarks associated with the active document.
		/// </summary>
		CurrentDocument,

		/// <summary>
		/// Show only bookmarks associated with the project of the current document.
		/// </summary>
		CurrentProject,
	}
}
