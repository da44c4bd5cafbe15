/*
 * Reads and writes word lists as plain text, one word per line, through Microsoft.Win32 file
 * dialogs that share one filter. Cancelling leaves export doing nothing and makes import return
 * (null, false).
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Services
{
	public class WordListImportExportService : IWordListImportExportService
	{
		public void ExportWordList(List<string> wordList)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog
			{
				Filter = StringResources.WordListEditor_DialogTextFilter
			};
			// ShowDialog returns bool?; GetValueOrDefault treats a null result as cancelled.
			if (saveFileDialog.ShowDialog().GetValueOrDefault())
			{
				File.WriteAllLines(saveFileDialog.FileName, wordList);
			}
		}

		public (List<string>, bool) ImportWordList()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog
			{
				Filter = StringResources.WordListEditor_DialogTextFilter
			};
			if (!openFileDialog.ShowDialog().GetValueOrDefault())
			{
				return (null, false);
			}
			// File read errors propagate to the caller, and every line, including blank ones,
			// becomes an entry.
			return (importedList: File.ReadAllLines(openFileDialog.FileName).ToList(), imported: true);
		}
	}
}
