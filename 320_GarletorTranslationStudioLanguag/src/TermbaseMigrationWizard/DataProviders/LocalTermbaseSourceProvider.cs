using System;
using System.Collections.Generic;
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
			// A file that no terminology provider opens is left out as unreadable.
			return new AddFilesResult<ILocalTermbaseSource>().Add(_termbaseMigration.LocalSourceFiles, s => s.FileName, fileNames,
				new Dictionary<string, Func<string, ILocalTermbaseSource>> { { TermbaseFileExtension, _localTermbaseProvider.GetLocalTbSource } },
				_localTermbaseProvider.FileExceedsMaxSize);
		}

		public bool RemoveTermbasePath(string filePath)
		{
			return _termbaseMigration.LocalSourceFiles.RemoveAll(s => AddFilesResult<ILocalTermbaseSource>.IsSamePath(s.FileName, filePath)) > 0;
		}
	}
}
