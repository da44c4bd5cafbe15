/*
 * Wraps any translation provider, serving every language pair through a
 * SimpleSwitchableLanguageDirection bound to this wrapper, while read-only and update support
 * mirror the wrapped provider.
 */
using System.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Plugins.AnyTM;

public class GenericAnyTMProvider : AbstractAnyTMTranslationProvider
{
	public GenericAnyTMProvider(ITranslationProvider tp)
		: base(tp)
	{
	}

	public override bool SupportsLanguageDirection(LanguagePair languageDirection)
	{
		// Reports support for any pair without consulting the wrapped provider.
		return true;
	}

	public override ITranslationProviderLanguageDirection GetLanguageDirection(LanguagePair languagePair)
	{
		return new SimpleSwitchableLanguageDirection(this, languagePair.SourceCulture, languagePair.TargetCulture);
	}

	public override bool IsReadOnly => InnerProvider.IsReadOnly;

	public override bool SupportsUpdate => InnerProvider.SupportsUpdate;
}
