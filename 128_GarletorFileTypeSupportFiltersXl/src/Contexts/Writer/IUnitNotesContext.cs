using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Note = Localization.Xliff.OM.Core.Note;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer
{
	/// <summary>
    /// Context holding info about unit notes
    /// </summary>
    internal interface IUnitNotesContext
    {
		/// <summary>
		/// Prepare unit notes
		/// </summary>
		/// <param name="notes">notes to be added to units</param>
		void PrepareNotes(IList<Note> notes);

		/// <summary>
		/// Add a new note to the current active unit
		/// </summary>
		/// <param name="text">note text</param>
		/// <param name="severity">note severity</param>
		string AddNote(string text, Severity severity);

		/// <summary>
		/// Initialize original referenced notes ids
		/// </summary>
		/// <param name="notesIdsMetaData">notes ids metadata</param>
		void InitializeOriginalReferencedNotesIds(string notesIdsMetaData);

		/// <summary>
		/// Add note reference into current unit note reference
		/// </summary>
		/// <param name="noteReference">note reference</param>
		void AddNoteReference(string noteReference);

		/// <summary>
		/// Remove notes which are no longer referenced by a unit
		/// </summary>
		void RemoveNoLongerReferencedNotes();
    }
}
