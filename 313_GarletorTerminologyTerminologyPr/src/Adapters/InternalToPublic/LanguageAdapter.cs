/*
 * Exposes an internal language as the public ILanguage, reading Name and Locale from the wrapped
 * object on every access instead of copying them.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Core.Globalization;

namespace Garletor.Terminology.TerminologyProvider.Core.Adapters.InternalToPublic
{
	[ExcludeFromCodeCoverage]
	internal class LanguageAdapter : ILanguage
	{
		private readonly Garletor.TranslationResourcesApi.TB.ILanguage _language;

		public LanguageAdapter(Garletor.TranslationResourcesApi.TB.ILanguage language)
		{
			_language = language;
		}

		public string Name => _language.Name;
		public CultureCode Locale => _language.Locale;
	}
}
