using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A translation memory that tells how it matches a segment's context: by the text around it, by the
	/// segment's id in its document, and whether its context hashes are of the older kind.
	/// </summary>
	public interface IAdvancedContextTranslationMemory
	{
		TextContextMatchType TextContextMatchType { get; }

		bool UsesIdContextMatching { get; }

		bool UsesLegacyHashes { get; }
	}
}
