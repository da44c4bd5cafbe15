using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Helpers
{
	/// <summary>
	/// What adding a batch of files gave: the files taken and whether some were left out, as duplicates, as files
	/// of another kind (or unreadable) or as too large.
	/// </summary>
	public class AddFilesResult<T>
	{
		public List<T> Files { get; } = new List<T>();
		public bool DuplicateFileNames { get; set; }
		public bool InvalidFileNames { get; set; }
		public bool MaxFileSizeExceeded { get; set; }
	}
}
