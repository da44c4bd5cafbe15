namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser
{
	/// <summary>
	/// Context holding info about referenced notes
	/// </summary>
	internal interface INotesReferencesContext
	{
		/// <summary>
		/// Initialize context
		/// </summary>
		void Initialize();

		/// <summary>
		/// Add a referenced note
		/// </summary>
		/// <param name="noteReference">note id</param>
		void AddNoteReference(string noteReference);

		/// <summary>
		/// Determines whether a note is referenced
		/// </summary>
		/// <param name="noteId">note id</param>
		/// <returns>true if note with the provided id is referenced, false otherwise</returns>
		bool IsNoteReferenced(string noteId);

		/// <summary>
		/// Build referenced notes metadata value
		/// </summary>
		/// <returns>metadata value</returns>
		string BuildReferencedNotesIdsMetaDataValue();
	}
}
