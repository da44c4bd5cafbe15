/*
 * Declares an internal spell-checker contract that must be disposable and adds a word check
 * returning a string list.
 */
namespace Garletor.SpellChecking.Hunspell
{
	using System;
	using System.Collections.Generic;

	using Garletor.SpellChecking.Api;

	internal interface IHunspellSpellChecker : ISpellChecker, IDisposable
	{
		IList<string> CheckWord(string word, bool ngramFallback);
	}
}
