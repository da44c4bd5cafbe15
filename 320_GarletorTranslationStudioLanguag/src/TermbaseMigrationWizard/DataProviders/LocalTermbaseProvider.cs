using System.IO;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Models;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.DataProviders
{
	/// <summary>
	/// Reads a local termbase file into what the wizard shows and migrates of it.
	/// </summary>
	public class LocalTermbaseProvider : ILocalTermbaseProvider
	{
		/// <summary>
		/// The largest termbase the cloud's import is sent in one request (2 GB).
		/// </summary>
		internal const long MaxFileSizeInBytes = 2L * 1024 * 1024 * 1024;
		private readonly ILocalTermbaseReader _reader;

		public LocalTermbaseProvider(ILocalTermbaseReader reader)
		{
			_reader = reader;
		}

		public ILocalTermbaseSource GetLocalTbSource(string filePath)
		{
			return new LocalTermbaseSource(filePath, _reader.ReadTerminologyProvider(filePath));
		}

		public bool FileExceedsMaxSize(string filePath)
		{
			return new FileInfo(filePath).Length > MaxFileSizeInBytes;
		}
	}
}
