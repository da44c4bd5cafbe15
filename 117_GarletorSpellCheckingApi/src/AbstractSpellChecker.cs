/*
 * Base spell checker that leaves lookup, suggestions, word adding and removal and the ISO code to
 * subclasses. The ignore-all members default to unsupported and return false. Sentence checking
 * tokenizes the text with the Tokenizer property and collects each token that fails IsValidWord,
 * also retrying the word with a following period. Subclasses raise WordAdded and WordRemoved
 * through the protected On methods and release resources by overriding Dispose(bool).
 */
using System;
using System.Collections.Generic;

namespace Garletor.SpellChecking.Api
{
	public abstract class AbstractSpellChecker : ISpellChecker
	{
		protected ITokenizer _Tokenizer;

		public abstract bool IsValidWord(string word);

		public abstract IList<string> CheckWord(string word);

		public abstract bool CanAddWord { get; }

		public abstract bool AddWord(string word);

		public abstract bool RemoveWord(string word);

		public abstract string IsoCode { get; }

		public virtual bool CanAddIgnoreAllWord => false;

		public virtual bool AddIgnoreAllWord(string word) => false;

		public virtual bool RemoveIgnoreAllWord(string word) => false;

		public event EventHandler<SpellCheckerWordEventArgs> WordAdded;

		public event EventHandler<SpellCheckerWordEventArgs> WordRemoved;

		protected void OnWordAdded(SpellCheckerWordEventArgs eventArgs)
		{
			WordAdded?.Invoke(this, eventArgs);
		}

		protected void OnWordRemoved(SpellCheckerWordEventArgs eventArgs)
		{
			WordRemoved?.Invoke(this, eventArgs);
		}

		public ITokenizer Tokenizer
		{
			get
			{
				// Built on first read with every ignore option on; assigning null makes the next
				// read build a fresh one.
				if (_Tokenizer == null)
				{
					_Tokenizer = new MultiOptionsTokenizer();
				}

				return _Tokenizer;
			}

			set { _Tokenizer = value; }
		}

		public virtual IList<Token> CheckSentenceIsValid(string sentence)
		{
			if (Tokenizer == null) throw new InvalidOperationException("Tokenizer property has not been set");
			var invalidTokens = new List<Token>();
			var tokens = Tokenizer.Tokenize(sentence);
			foreach (var token in tokens)
			{
				if (!IsValidToken(token))
				{
					invalidTokens.Add(token);
				}
			}
			// Null, not an empty list, means every token passed, so callers must test for null.
			return invalidTokens.Count == 0 ? null : invalidTokens;
		}

		private bool IsValidToken(Token token)
		{
			var isValid = false;
			if (IsValidWord(token.Text))
			{
				isValid = true;
			}
			else if (token.NextChar != null)
			{
				//add the '.' to the check if its available in case it's an abbreviation
				if (token.NextChar.Value == '.')
				{
					if (IsValidWord($"{token.Text}{token.NextChar.Value}"))
						isValid = true;
				}
			}
			return isValid;
		}

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Called with false from the finalizer, so overrides should then skip managed objects.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        ~AbstractSpellChecker()
        {
            Dispose(false);
        }
    }
}
