using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Brings a memory up to what this version of the program keeps.
	/// </summary>
	public static class TranslationMemoryUpgradeUtil
	{
		/// <summary>
		/// Indexes again the units of a file-based memory that were indexed with other tokenization settings than it
		/// has now, so that its searches find them as it would find new units. The caller saves the memory.
		/// </summary>
		public static void UpgradeTranslationMemory(IFileBasedTranslationMemory translationMemory)
		{
			if (translationMemory.ReindexRequired != true)
			{
				return;
			}

			var iterator = new RegularIterator(100);
			while (translationMemory.LanguageDirection.ReindexTranslationUnits(ref iterator))
			{
			}
		}
	}
}
