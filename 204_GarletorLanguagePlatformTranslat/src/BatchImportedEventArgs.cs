using System.ComponentModel;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Raised after each batch of an import with the statistics so far; setting Cancel stops the import.
	/// </summary>
	public class BatchImportedEventArgs : CancelEventArgs
	{
		public BatchImportedEventArgs(ImportStatistics statistics)
		{
			Statistics = statistics;
		}

		public ImportStatistics Statistics { get; }
	}
}
