/*
 * Resolves provider items from URIs and providers from items, and tests whether items support TMs
 * or are filtered.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces
{
	public interface IProviderHelper
	{
		ITranslationProviderItem GetTranslationProviderItem(Uri uri);
		bool SupportsTm(ITranslationProviderItem item);

		bool CheckIsFiltered(ITranslationProviderItem translationProviderItem);
		/// <summary>
		/// The flags allow a disabled provider to be returned and the cache to be refreshed.
		/// </summary>
		ITranslationProvider GetTranslationProvider(ITranslationProviderItem translationProviderItem, bool getDisabledProvider, bool refreshCache);
    }
}
