using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xliff2.Extensions;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer
{
	/// <summary>
	/// The notes of the unit being written. The notes a comment marker referenced stay while a
	/// comment marker still references them; the others were comments of the paragraph unit and are
	/// written again from its comments.
	/// </summary>
	internal class UnitNotesContext : IUnitNotesContext
	{
		private IList<Note> _notes = new List<Note>();
		private readonly HashSet<string> _originalReferencedNotesIds = new HashSet<string>();
		private readonly HashSet<string> _referencedNotesIds = new HashSet<string>();

		public void PrepareNotes(IList<Note> notes)
		{
			_notes = notes;
			_originalReferencedNotesIds.Clear();
			_referencedNotesIds.Clear();
		}

		/// <summary>
		/// The ids the parser kept, separated by semicolons; notes not among them are dropped, as
		/// their comments come back with the paragraph unit.
		/// </summary>
		public void InitializeOriginalReferencedNotesIds(string notesIdsMetaData)
		{
			foreach (var id in (notesIdsMetaData ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				_originalReferencedNotesIds.Add(id);
			}

			foreach (var note in _notes.Where(note => !_originalReferencedNotesIds.Contains(note.Id ?? string.Empty)).ToList())
			{
				_notes.Remove(note);
			}
		}

		/// <summary>
		/// Adds a note for a comment and returns its id, one not taken by another note of the unit.
		/// </summary>
		public string AddNote(string text, Severity severity)
		{
			var index = _notes.Count + 1;
			while (_notes.Any(note => note.Id == "n" + index))
			{
				index++;
			}

			var newNote = new Note(text) { Id = "n" + index };
			newNote.MapToPriority(severity);
			_notes.Add(newNote);
			return newNote.Id;
		}

		public void AddNoteReference(string noteReference)
		{
			if (!string.IsNullOrEmpty(noteReference))
			{
				_referencedNotesIds.Add(noteReference);
			}
		}

		public void RemoveNoLongerReferencedNotes()
		{
			foreach (var note in _notes.Where(note => _originalReferencedNotesIds.Contains(note.Id ?? string.Empty) && !_referencedNotesIds.Contains(note.Id)).ToList())
			{
				_notes.Remove(note);
			}
		}
	}
}
