using Note = Localization.Xliff.OM.Core.Note;
using XliffFile = Localization.Xliff.OM.Core.File;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer
{
	/// <summary>
	/// Context holding info about file notes
	/// </summary>
	internal interface IFileNotesContext
	{
		/// <summary>
		/// Prepare file notes
		/// </summary>
		/// <param name="files">xliff files whose notes are prepared</param>
		void PrepareNotes(System.Collections.Generic.IList<XliffFile> files);

		/// <summary>
		/// Switch to a file notes group
		/// </summary>
		/// <param name="fileId">file id</param>
		void SwitchToFile(string fileId);

		/// <summary>
		/// Add a note to current active notes group
		/// </summary>
		/// <param name="note">note to be added</param>
		void AddNote(Note note);
	}
}
