using System;
using System.Collections.Generic;
using System.IO;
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
			return Task.Run(() => new AddFilesResult<IFileBasedTmSource>().Add(_translationMemoryMigration.FileBasedTmSourceFiles, s => s.FileName, fileNames,
				new Dictionary<string, Func<string, IFileBasedTmSource>>
				{
					{ TmxFileExtension, _tmxProvider.GetFileBasedTmSource },
					{ CommonPaths.TranslationMemoryFileExtension, _fileBasedTmProvider.GetFileBasedTmSource }
				},
				fileName => new FileInfo(fileName).Length > MaxFileSizeInBytes));
		}

		public bool RemoveTranslationMemoryPath(string filePath)
		{
			return _translationMemoryMigration.FileBasedTmSourceFiles.RemoveAll(s => AddFilesResult<IFileBasedTmSource>.IsSamePath(s.FileName, filePath)) > 0;
		}
	}
}
