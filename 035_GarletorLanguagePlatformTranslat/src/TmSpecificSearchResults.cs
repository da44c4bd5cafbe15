using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
	/// <summary>
	/// The results one memory of a multi-memory search gave, before they were merged.
	/// </summary>
	public class TmSpecificSearchResults
	{
		public TmSpecificSearchResults(PersistentObjectToken tmId, SearchResults[] results)
		{
			TmId = tmId;
			Results = results;
		}

		public PersistentObjectToken TmId { get; }

		public SearchResults[] Results { get; }
	}
}
