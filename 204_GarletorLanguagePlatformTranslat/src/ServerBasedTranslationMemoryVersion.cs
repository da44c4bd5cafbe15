namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// The versions of translation memory servers whose memories lack features of later servers.
	/// </summary>
	public enum ServerBasedTranslationMemoryVersion
	{
		Garletor2011,

		OldBeta2012,

		NewBeta2012,

		GarletorTm2015Beta
	}
}
