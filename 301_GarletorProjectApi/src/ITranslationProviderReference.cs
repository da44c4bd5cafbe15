/*
 * Declares a cache entry for a translation provider: its uri, the provider, the state it was
 * created with, and a validity flag.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.ProjectApi
{
	public interface ITranslationProviderReference
	{
		bool IsValid { get; }

		Uri TranslationProviderUri { get; }

		ITranslationProvider TranslationProvider { get; }

		string CreatedTranslationProviderState { get; }
	}
}
