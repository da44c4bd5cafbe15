namespace Garletor.TranslationStudio.Common.Files
{
    /// <summary>
    /// Standard implementation of a light-weight file representation used in the file-based
    /// project user interface. This is a limited version for status-only items, that have checkbox enabled.
    /// </summary>
    public class FileListItemWithCheckBoxEnabled : FileListItem
	{
		/// <summary>
		/// The name of the serializable property
		/// </summary>
		public const string CheckBoxEnabledDataMember = "CheckBoxEnabled";
		/// <summary>
		/// Fixed at construction, so an item never changes whether its checkbox can be ticked; a
		/// new item is needed to change it.
		/// </summary>
		private readonly bool _checkBoxEnabled;

		/// <summary>
		/// Constructor based on a ProjectFile with parameter CheckBoxEnabled
		/// </summary>
		public FileListItemWithCheckBoxEnabled(Garletor.ProjectApi.IProjectFile projectFile, bool checkBoxEnabled)
			: base(projectFile)
		{
			_checkBoxEnabled = checkBoxEnabled;
		}
		/// <summary>
		/// Constructor based on a TaskFile with parameter CheckBoxEnabled
		/// </summary>
		public FileListItemWithCheckBoxEnabled(Garletor.ProjectApi.ITaskFile taskFile, bool checkBoxEnabled) : base(taskFile)
		{
			_checkBoxEnabled = checkBoxEnabled;
		}
		/// <summary>
		/// Indicates if list items checkbox is enabled
		/// </summary>
		public bool CheckBoxEnabled
		{
			get
			{
				// The value is not derived from the file's current status; it stays what the
				// creator passed in.
				return _checkBoxEnabled;
			}
		}
	}
}
