using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// What a translation provider is, as its factory tells without opening it.
	/// </summary>
	public class TranslationProviderInfo
	{
		public string Name { get; set; }

		public TranslationMethod TranslationMethod { get; set; }
	}
}
