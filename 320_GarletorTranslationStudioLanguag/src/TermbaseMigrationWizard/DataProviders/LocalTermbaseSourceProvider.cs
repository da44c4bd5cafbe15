using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Helpers;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.DataProviders
{
	/// <summary>
	/// Opens the termbase files the user adds on the local page and keeps them in the migration's source list; a file
	/// already there, of another kind, unreadable or too large is left out.
	/// </summary>
	public class LocalTermbaseSourceProvider : ILocalTermbaseSourceProvider
	{
		private const string TermbaseFileExtension = ".sdltb";
		private readonly ITermbaseMigration _termbaseMigration;
		private readonly ILocalTermbaseProvider _localTermbaseProvider;

		public LocalTermbaseSourceProvider(ITermbaseMigration termbaseMigration, ILocalTermbaseProvider localTermbaseProvider)
		{
			_termbaseMigration = termbaseMigration;
			_localTermbaseProvider = localTermbaseProvider;
		}

		public AddFilesResult<ILocalTermbaseSource> GetLocalTermbases(List<string> fileNames)
		{
			var result = new AddFilesResult<ILocalTermbaseSource>();
			foreach (var fileName in fileNames)
			{
				if (_termbaseMigration.LocalSourceFiles.Any(s => IsSamePath(s.FileName, fileName)))
				{
					result.DuplicateFileNames = true;
					continue;
				}

				if (!string.Equals(Path.GetExtension(fileName), TermbaseFileExtension, StringComparison.OrdinalIgnoreCase))
				{
					result.InvalidFileNames = true;
					continue;
				}

				if (_localTermbaseProvider.FileExceedsMaxSize(fileName))
				{
					result.MaxFileSizeExceeded = true;
					continue;
				}

				ILocalTermbaseSource source;
				try
				{
					source = _localTermbaseProvider.GetLocalTbSource(fileName);
				}
				catch (Exception)
				{
					// No terminology provider opens the file.
					result.InvalidFileNames = true;
					continue;
				}

				_termbaseMigration.LocalSourceFiles.Add(source);
				result.Files.Add(source);
			}
			return result;
		}

		public bool RemoveTermbasePath(string filePath)
		{
			return _termbaseMigration.LocalSourceFiles.RemoveAll(s => IsSamePath(s.FileName, filePath)) > 0;
		}

		private static bool IsSamePath(string first, string second)
		{
			return string.Equals(Path.GetFullPath(first), Path.GetFullPath(second), StringComparison.OrdinalIgnoreCase);
		}
	}
}
