/*
 * Hands out spell checkers by ISO code and lists supported languages. It suspends, resumes or
 * resets its change event and sets a tokenizer, optionally on existing checkers.
 */
using System;
using System.Collections.Generic;

namespace Garletor.SpellChecking.Api
{
	public interface ISpellCheckerManager
	{
		event EventHandler SpellCheckerChanged;

		ISpellChecker GetSpellChecker(string isoCode);

		bool IsLanguageSupported(string isoCode);

		IList<string> GetSupportedLanguages();

		void SuspendEvents();

		void ResumeEvents();

		void SetTokenizer(ITokenizer tokenizer, bool changeExistingSpellCheckers);

		void ResetEvents();
	}
}
