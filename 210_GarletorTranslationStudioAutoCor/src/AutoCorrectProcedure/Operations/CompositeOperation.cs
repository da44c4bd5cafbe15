/*
 * Runs a dictionary replacement on the last typed word and then adjusts the result. TryCorrect
 * takes the replacement from an inner ReplaceDictionaryEntry and restores an initial capital when
 * the typed word began with one. For multi-word input, it sends all but the last word of the
 * result back through the engine with the other operations, then re-attaches the leftover words.
 * Id, Order and the trigger flags all come from the inner entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Models;
using Garletor.TranslationStudio.AutoCorrect.SettingsManagement;

namespace Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Operations
{
	internal class CompositeOperation : AutoCorrectOperationBase
	{
		private readonly IAutoCorrectEngine _autoCorrect;
		/// <summary>
		/// Only written through SupportedOperations; if it is still null when a multi-word
		/// correction is made, the Where call in KeepFormatAfterAutoCorrect throws
		/// ArgumentNullException.
		/// </summary>
		private IEnumerable<IAutoCorrectOperation> _supportedOperations;

		private readonly ReplaceDictionaryEntry _replaceDictionaryEntry;


		/// <summary>
		/// The base receives Constants.TriggerChars, unlike the case operations, which pass
		/// Constants.FullStopChars.
		/// </summary>
		public CompositeOperation(AutoCorrectSettingsModel autocorrectSettings, IAutoCorrectEngine ac) : base(autocorrectSettings, Constants.TriggerChars)
		{
			_replaceDictionaryEntry = new ReplaceDictionaryEntry(autocorrectSettings);
			_autoCorrect = ac;
		}

		public IEnumerable<IAutoCorrectOperation> SupportedOperations
		{
			set { _supportedOperations = value; }
		}

		public override string Id => _replaceDictionaryEntry.Id;
		public override bool   ShouldExecute => _replaceDictionaryEntry.ShouldExecute;

		public override bool IsReplaceAsYouType => _replaceDictionaryEntry.IsReplaceAsYouType;

		public override bool IsTriggeredByWhitespace => _replaceDictionaryEntry.IsTriggeredByWhitespace;

		public override int Order => _replaceDictionaryEntry.Order;

		/// <summary>
		/// CompositeOperation presumes that its children always have TextStart AND TextEnd equal to 0. If this is not true for certain child,
		/// rework the implementation of TryCorrect method.
		/// </summary>
		public override AutoCorrectOperationResult TryCorrect(Text text)
		{
			AutoCorrectOperationResult result = _replaceDictionaryEntry.TryCorrect(text);

			// A null from the dictionary step ends the whole operation; capitalisation and
			// reformatting never run without a replacement.
			if (result == null)
			{
				//couldn't replace, nothing to do
				return null;
			}

			AutoCorrectOperationResult capitalisedResult = null;

			// Checks Original, the word as typed, so 'Teh' asks for capitalisation while 'teh'
			// does not; an empty word yields false instead of an index error.
			bool forceUpperCase = text.LastWord.Original.Length > 0 && char.IsUpper(text.LastWord.Original[0]);
			if (forceUpperCase)
			{
				capitalisedResult = MakeFirstLetterUpperCase(text, result);
			}

			// Reformatting works on the capitalised result when there is one, and the return falls
			// back to the most recent non-null result.
			AutoCorrectOperationResult formattedResult = KeepFormatAfterAutoCorrect(text, capitalisedResult ?? result);

			return formattedResult ?? capitalisedResult ?? result;
		}

		private AutoCorrectOperationResult KeepFormatAfterAutoCorrect(Text text, AutoCorrectOperationResult result)
		{
			// either the text in result doesn't have the same count of words as input text, or there is no character of full stop in input text
			bool shouldBypass = new Text(result.Text).WordCount != text.WordCount && text.Current.IndexOfAny(_fullStopChars) == -1;

			// Work continues only when the input has more than one word and either the result
			// keeps the input's word count or the typed text contains a full-stop character.
			if (shouldBypass || text.WordCount <= 1)
			{
				//text was replaced in previous steps so no need to replace anything here
				//or if only one word in the input its autocorrect results were already applied
				return null;
			}

			string resultText = GetResultText(result);
			if (resultText == null)
			{
				return null;
			}

			AutoCorrectOperationResult otherResult = _autoCorrect.ExecuteOn
				(
					resultText, 
					resultText.Length, 
					_supportedOperations.Where(operation => operation.GetType()  != GetType())
				);

			if (otherResult == null)
			{
				//nothing to do
				return null;
			}

			string finalText = GetFinalText(result, otherResult);
			if (finalText == null)
			{
				return null;
			}

			return new AutoCorrectOperationResult(finalText, result.StartOffset, result.EndOffset, result.KeepCursorPosition, result.KeepCursorDistance);
		}

		private static AutoCorrectOperationResult MakeFirstLetterUpperCase(Text text, AutoCorrectOperationResult result)
		{
			// Edits the input's last word in place, so the returned text is that word's Current
			// paired with the replacement's offsets; a first character that is not a lowercase
			// letter gives null, and the caller keeps the earlier result.
			char[] cLetters = text.LastWord.SymbolsTrimmed.ToCharArray();
			if(cLetters.Length >= 1 && Char.IsLetter(cLetters[0]) && Char.IsLower(cLetters[0]))
			{
				cLetters[0] = Char.ToUpper(cLetters[0]);
				text.LastWord.SymbolsTrimmed = new string(cLetters);
			}
			else
            {
				return null;
            }

			return new AutoCorrectOperationResult(text.LastWord.Current, result.StartOffset, result.EndOffset, result.KeepCursorPosition, result.KeepCursorDistance);
		}

		private static string GetFinalText(AutoCorrectOperationResult originalResult, AutoCorrectOperationResult finalResult)
		{
			string finalText = finalResult.Text;
			int currentWordsCount = new Text(finalText).Words.Count;
			// Example: if the original result splits into words A, B, C, D and the engine output
			// into three words, only D remains, and the final text is the engine output followed
			// by D's Current; four or more engine words leave nothing and return null.
			Word[] remainingWords = new Text(originalResult.Text).Words.Skip(currentWordsCount).ToArray();
            if (remainingWords.Length == 0)
            {
				return null;
            }
			return finalText + remainingWords.Aggregate((current, next) => new Word(current.Current + next.Current)).Current;
		}

		private static string GetResultText(AutoCorrectOperationResult result)
		{
			IList<Word> words = new Text(result.Text).Words;
			// Removes the last word and joins the rest by concatenating each Current; a
			// single-word result leaves nothing and gives null.
			words.RemoveAt(words.Count -1);
			Word[] remainWords = words.ToArray();
            if (remainWords.Length == 0)
            {
				return null;
            }
			return remainWords.Aggregate((current, next) => new Word(current.Current + next.Current)).Current;
		}
	}
}
