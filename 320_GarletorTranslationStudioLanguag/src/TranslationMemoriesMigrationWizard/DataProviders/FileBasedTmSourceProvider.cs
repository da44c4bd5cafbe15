using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Helpers;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.DataProviders
{
	/// <summary>
	/// Opens the files the user adds on the local selection page (TMX files and file-based memories) and keeps them
	/// in the migration's source list; a file already there, of another kind, unreadable or too large is left out.
	/// </summary>
	public class FileBasedTmSourceProvider : IFileBasedTmSourceProvider
	{
		/// <summary>
		/// The largest file the cloud's import is sent in one request (2 GB).
		/// </summary>
		internal const long MaxFileSizeInBytes = 2L * 1024 * 1024 * 1024;
		private const string TmxFileExtension = ".tmx";
		private readonly ITranslationMemoryMigration _translationMemoryMigration;
		private readonly IFileBasedTmProvider _tmxProvider;
		private readonly IFileBasedTmProvider _fileBasedTmProvider;

		public FileBasedTmSourceProvider(ITranslationMemoryMigration translationMemoryMigration, IFileBasedTmProvider tmxProvider,
			IFileBasedTmProvider fileBasedTmProvider)
		{
			_translationMemoryMigration = translationMemoryMigration;
			_tmxProvider = tmxProvider;
			_fileBasedTmProvider = fileBasedTmProvider;
		}

		/// <summary>
		/// The files are opened off the calling thread.
		/// </summary>
		public Task<AddFilesResult<IFileBasedTmSource>> GetFileBasedTms(List<string> fileNames)
		{
			return Task.Run(() => AddFiles(fileNames));
		}

		public bool RemoveTranslationMemoryPath(string filePath)
		{
			return _translationMemoryMigration.FileBasedTmSourceFiles.RemoveAll(s => IsSamePath(s.FileName, filePath)) > 0;
		}

		private AddFilesResult<IFileBasedTmSource> AddFiles(List<string> fileNames)
		{
			var result = new AddFilesResult<IFileBasedTmSource>();
			foreach (var fileName in fileNames)
			{
				if (_translationMemoryMigration.FileBasedTmSourceFiles.Any(s => IsSamePath(s.FileName, fileName)))
				{
					result.DuplicateFileNames = true;
					continue;
				}

				var provider = GetProvider(fileName);
				if (provider == null)
				{
					result.InvalidFileNames = true;
					continue;
				}

				if (new FileInfo(fileName).Length > MaxFileSizeInBytes)
				{
					result.MaxFileSizeExceeded = true;
					continue;
				}

				IFileBasedTmSource source;
				try
				{
					source = provider.GetFileBasedTmSource(fileName);
				}
				catch (Exception)
				{
					result.InvalidFileNames = true;
					continue;
				}

				_translationMemoryMigration.FileBasedTmSourceFiles.Add(source);
				result.Files.Add(source);
			}
			return result;
		}

		private IFileBasedTmProvider GetProvider(string fileName)
		{
			var extension = Path.GetExtension(fileName);
			if (string.Equals(extension, TmxFileExtension, StringComparison.OrdinalIgnoreCase))
			{
				return _tmxProvider;
			}
			return string.Equals(extension, CommonPaths.TranslationMemoryFileExtension, StringComparison.OrdinalIgnoreCase) ? _fileBasedTmProvider : null;
		}

		private static bool IsSamePath(string first, string second)
		{
			return string.Equals(Path.GetFullPath(first), Path.GetFullPath(second), StringComparison.OrdinalIgnoreCase);
		}
	}
}
