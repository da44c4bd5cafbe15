using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser
{
	/// <summary>
	/// Encapsulates any objects / methods required for parsing Note ids
	/// </summary>
	internal class NotesReferencesContext : INotesReferencesContext
	{
		private readonly IList<string> _notesReferences;

		public NotesReferencesContext()
		{
			_notesReferences = new List<string>();
		}

		public void Initialize()
		{
			_notesReferences.Clear();
		}

		public void AddNoteReference(string noteReference)
		{
			// Null, empty and duplicate references are dropped, keeping the joined metadata value
			// free of repeats.
			if(!string.IsNullOrEmpty(noteReference) && !_notesReferences.Contains(noteReference))
			{
				_notesReferences.Add(noteReference);
			}
		}

		public bool IsNoteReferenced(string noteId)
		{
			if(string.IsNullOrEmpty(noteId))
			{
				return false;
			}
			// Matches whole ids only, so "n1" does not count as referenced when the list holds only "n10".
			return _notesReferences.Any(noteReferenced => noteReferenced == noteId);
		}

		/// <summary>
		/// Joins references with ';', e.g. "n1" and "n2" give "n1;n2"; returns null when nothing
		/// was referenced.
		/// </summary>
		public string BuildReferencedNotesIdsMetaDataValue()
		{
			if(!_notesReferences.Any())
			{
				return null;
			}
			var joinedNoteReferences = new StringBuilder(_notesReferences.First());
			for(var j = 1; j < _notesReferences.Count; j++)
			{
				joinedNoteReferences.Append(';').Append(_notesReferences[j]);
			}
			return joinedNoteReferences.ToString();
		}
	}
}
