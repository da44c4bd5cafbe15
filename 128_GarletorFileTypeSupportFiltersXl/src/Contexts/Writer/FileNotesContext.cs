/*
 * Collects notes per XLIFF file. PrepareNotes must run first: it stores the file list, makes the
 * first file current and clears the notes of every file. SwitchToFile then chooses which file
 * AddNote appends to.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;
using Localization.Xliff.OM;
using Localization.Xliff.OM.Core;

#endregion

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer
{
	internal class FileNotesContext : IFileNotesContext
	{
		#region Private members

		private IList<File> _files;
		private File _currentFile;

		#endregion

		#region Public methods

		public void PrepareNotes(IList<File> files)
		{
			_files = files;

			SetDefaultFile();
			ClearNotes();
		}

		public void SwitchToFile(string fileId)
		{
			// A null or empty id falls back to the first file.
			if(string.IsNullOrEmpty(fileId))
			{
				SetDefaultFile();
				return;
			}

			if(_currentFile.Id != fileId)
			{
				// First throws if no file has this id.
				_currentFile = _files.First(file => file.Id == fileId);
			}
		}

		public void AddNote(Note note)
		{
			_currentFile.Notes.Add(note);
		}

		#endregion

		#region Private methods

		private void SetDefaultFile()
		{
			// First throws on an empty file list.
			_currentFile = _files.First();
		}

		private void ClearNotes()
		{
			foreach(File file in _files)
			{
				file.Notes.Clear();
			}
		}
		#endregion
	}
}
