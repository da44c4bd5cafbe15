/*
 * Contract that checks the translation unit count license against a translation provider server.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.Helpers
{
	public interface ITuCountLicenseChecker
	{
		void CheckTuCountLicense(TranslationProviderServer server);
	}
}
