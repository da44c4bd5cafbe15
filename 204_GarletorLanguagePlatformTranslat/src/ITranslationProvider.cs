using System;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A source of translations (a translation memory, a machine translation engine, a plug-in's
	/// provider) for one or more language directions, named by its URI.
	/// </summary>
	public interface ITranslationProvider
	{
		/// <summary>Whether the provider can be used now, and why not.</summary>
		ProviderStatusInfo StatusInfo { get; }

		/// <summary>The URI that names the provider; its scheme names the factory that opens it.</summary>
		Uri Uri { get; }

		string Name { get; }

		bool SupportsTaggedInput { get; }

		bool SupportsScoring { get; }

		bool SupportsSearchForTranslationUnits { get; }

		bool SupportsMultipleResults { get; }

		bool SupportsFilters { get; }

		bool SupportsPenalties { get; }

		bool SupportsStructureContext { get; }

		bool SupportsDocumentSearches { get; }

		bool SupportsUpdate { get; }

		bool SupportsPlaceables { get; }

		bool SupportsTranslation { get; }

		bool SupportsFuzzySearch { get; }

		bool SupportsConcordanceSearch { get; }

		bool SupportsSourceConcordanceSearch { get; }

		bool SupportsTargetConcordanceSearch { get; }

		bool SupportsWordCounts { get; }

		TranslationMethod TranslationMethod { get; }

		bool IsReadOnly { get; }

		bool SupportsLanguageDirection(LanguagePair languageDirection);

		/// <summary>The provider's side for one language direction.</summary>
		ITranslationProviderLanguageDirection GetLanguageDirection(LanguagePair languageDirection);

		/// <summary>Asks the provider again whether it can be used; <see cref="StatusInfo"/> then tells.</summary>
		void RefreshStatusInfo();

		/// <summary>The provider's settings as a string, kept with the project and given back to <see cref="LoadState"/>.</summary>
		string SerializeState();

		void LoadState(string translationProviderState);
	}
}
