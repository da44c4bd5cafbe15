namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// How many translation units a translation memory server's licence allows and how many it holds; a negative
	/// maximum means no limit.
	/// </summary>
	public class LicensingStatusInformation
	{
		public LicensingStatusInformation(long currentTranslationUnitCount, long maxTranslationUnitCount)
		{
			CurrentTranslationUnitCount = currentTranslationUnitCount;
			MaxTranslationUnitCount = maxTranslationUnitCount;
		}

		public long CurrentTranslationUnitCount { get; }

		public long MaxTranslationUnitCount { get; }
	}
}
