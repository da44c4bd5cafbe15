/*
 * Names the keys, edit modes and markers shared by the MTIX editing layer: query and search
 * settings, new and update edit modes, merge keys, and the error and content tag names.
 */
namespace Garletor.MultiTerm.Client.TermEditing.mtixedit
{
	public class Constants
	{
		public const string QUERY_KEY = "query";
		public const string EDIT_MODE = "editMode";
		public const string EDIT_MODE_NEW = "editModeNew";
		public const string EDIT_MODE_UPDATE = "editModeUpdate";
		public const string SOURCE_INDEX_KEY = "sourceIndex";
		public const string MAX_HITS_KEY = "maxHits";
		public const string RETURN_IDS_KEY = "returnIds";
		public const string MERGE_CONTENT_KEY = "mergeContent";
		public const string MERGE_ENTRY_ID_KEY = "mergeEntryId";
		public const string SEARCH_DIVIDER_BAR = "|";
		/// <summary>
		/// The bar is escaped because in a regular expression a plain bar means alternation, so
		/// splitting on SEARCH_DIVIDER_BAR needs this form.
		/// </summary>
		public const string SEARCH_DIVIDER_BAR_REGEXP = "\\|";
		public const string ERROR_TAG_NAME = "error";
		public const string CONTENT_TAG_NAME = "content";
	}
}
