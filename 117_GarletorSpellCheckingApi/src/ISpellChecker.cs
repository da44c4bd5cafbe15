using System;
using System.Collections.Generic;

namespace Garletor.SpellChecking.Api
{
	/// <summary>
	/// AbstractSpellChecker lets subclasses release resources by overriding Dispose(bool).
	/// </summary>
	public interface ISpellChecker : IDisposable
	{
		/// <summary>
		/// In AbstractSpellChecker these fire only when a subclass calls OnWordAdded or
		/// OnWordRemoved.
		/// </summary>
		event EventHandler<SpellCheckerWordEventArgs> WordAdded;

		event EventHandler<SpellCheckerWordEventArgs> WordRemoved;

		string IsoCode { get; }

		/// <summary>
		/// On AbstractSpellChecker, setting null makes the next read create a default
		/// MultiOptionsTokenizer.
		/// </summary>
		ITokenizer Tokenizer { get; set; }

		/// <summary>
		/// Gets a value indicating the support for updating the dictionary.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is updateable; otherwise, <c>false</c>.
		/// </value>
		bool CanAddWord { get; }

		/// <summary>
		/// Add a word to be ignored.
		/// </summary>
		/// <param name="word">The word.</param>
		/// <exception cref="SpellCheckerException"></exception>
		bool AddWord(string word);

		/// <summary>
		/// Check before AddIgnoreAllWord; AbstractSpellChecker defaults to false, and its add and
		/// remove both return false.
		/// </summary>
		bool CanAddIgnoreAllWord { get; }

		bool AddIgnoreAllWord(string word);

		/// <summary>
		/// Remove the given word.
		/// </summary>
		/// <param name="word">The word.</param>
		///  <exception cref="SpellCheckerException"></exception>
		bool RemoveWord(string word);

		bool RemoveIgnoreAllWord(string word);

		/// <summary>
		/// Check that the given word is spelled correctly.
		/// </summary>
		/// <param name="word">The word to be checked.</param>
		/// <returns><c>true</c> (valid word) or <c>false</c> (invalid word).</returns>
		bool IsValidWord(string word);

		/// <summary>
		/// Check the given word and gets suggestions if necessary.
		/// </summary>
		/// <param name="word"></param>
		/// <returns>A suggestion list or <c>null</c> no suggestions.</returns>
		IList<string> CheckWord(string word);

        /// <summary>
        /// Check the sentence for correct spelling 
        /// </summary>
        /// <param name="sentence">a sentence for checking whether all words in a sentence are correct</param>
        /// <returns>Null if all words are correct, otherwise a list of words in the sentence that are incorrect</returns>
        IList<Token> CheckSentenceIsValid(string sentence);
	}
}
