namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// One translation provider language direction in a cascade, with the penalty its results take.
	/// </summary>
	public class CascadeEntry
	{
		public CascadeEntry(ITranslationProviderLanguageDirection translationProviderLanguageDirection, int penalty)
		{
			TranslationProviderLanguageDirection = translationProviderLanguageDirection;
			Penalty = penalty;
		}

		public ITranslationProviderLanguageDirection TranslationProviderLanguageDirection { get; }

		public int Penalty { get; }
	}
}
