using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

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

		/// <summary>
		/// Adds each file, opened by the opener of its extension, to the sources and to the result; a file the sources
		/// hold already, of another kind (no opener), too large or unreadable is left out and flagged.
		/// </summary>
		internal AddFilesResult<T> Add(List<T> sources, Func<T, string> fileNameOf, List<string> fileNames,
			Dictionary<string, Func<string, T>> openers, Func<string, bool> exceedsMaxSize)
		{
			foreach (var fileName in fileNames)
			{
				if (sources.Any(s => IsSamePath(fileNameOf(s), fileName)))
				{
					DuplicateFileNames = true;
					continue;
				}

				var open = openers.FirstOrDefault(o => string.Equals(o.Key, Path.GetExtension(fileName), StringComparison.OrdinalIgnoreCase)).Value;
				if (open == null)
				{
					InvalidFileNames = true;
					continue;
				}

				if (exceedsMaxSize(fileName))
				{
					MaxFileSizeExceeded = true;
					continue;
				}

				T source;
				try
				{
					source = open(fileName);
				}
				catch (Exception)
				{
					InvalidFileNames = true;
					continue;
				}

				sources.Add(source);
				Files.Add(source);
			}
			return this;
		}

		internal static bool IsSamePath(string first, string second)
		{
			return string.Equals(Path.GetFullPath(first), Path.GetFullPath(second), StringComparison.OrdinalIgnoreCase);
		}
	}
}
