/*
 * Exposes the spell checker extensions, the current one, whether spell checking is available, and
 * the spell-check settings.
 */
using System.Collections.Generic;
using Garletor.SpellChecking.Api;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.SpellChecker
{
	public interface ISpellCheckerProvider
	{
		ISpellCheckerExtension CurrentSpellCheckerExtension { get; }
		bool IsSpellCheckAvailable { get; }
		List<ISpellCheckerExtension> SpellCheckerExtensions { get; }
        ISpellCheckSettings SpellCheckSettings { get; }
    }
}
