/*
 * Capitalises the first letter of a word that starts a sentence, turning 'the' into 'The' after
 * 'done. '. TryCorrect rejects empty text, and Preconditions checks the typed word and the word
 * before it. CorrectSentenceCapsOperation then edits the last word inside the given Text and
 * returns it with its offsets. It is gated by the CorrectSentenceCaps setting, runs third by Order
 * and fires on whitespace.
 */
using System;
using System.Linq;
using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Models;
using Garletor.TranslationStudio.AutoCorrect.SettingsManagement;

namespace Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Operations
{
    internal class CorrectSentenceCaps : AutoCorrectOperationBase
    {
		#region Constructor

        public CorrectSentenceCaps(AutoCorrectSettingsModel autocorrectSettings) : base(autocorrectSettings, Constants.FullStopChars)
        {
        }

        #endregion

        #region Properties

        public override string Id => "CorrectSentenceCaps";

        public override bool ShouldExecute => _settings.CorrectSentenceCaps;

        public override bool IsTriggeredByWhitespace => true;

        public override int Order => 3;

        public override bool IsReplaceAsYouType => false;

        #endregion

        #region Public methods

        public override AutoCorrectOperationResult TryCorrect(Text text)
        {
            if (string.IsNullOrEmpty(text.Original))
            {
                return null;
            }

            if (!Preconditions(text))
            {
                return null;
            }

            return CorrectSentenceCapsOperation(text);
        }
        #endregion

        #region Private methods
        private bool Preconditions(Text text)
        {
            if (text.LastWord == null)
            {
                return false;
            }

            // Rejects a last word whose Current already begins with an uppercase character.
            if (Char.IsUpper(text.LastWord.Current[0]))
            {
                return false;
            }

            if (!text.Words.Last().IsWhiteSpaceOnly)
            {
                return false;
            }

            if (LastWordInOtherExceptionsList(text))
            {
                return false;
            }
            
            // With no previous word, the last word counts as the start of the text and may be
            // capitalised; otherwise the previous word must end in one of the full-stop
            // characters.
            if (text.NextToLastWord != null)
            {
                string nextToLast = text.NextToLastWord.Original;
                char firstLetterIsFull = nextToLast[nextToLast.Length - 1];
                if (!_fullStopChars.Contains(firstLetterIsFull))
                {
                    return false;
                }
            }

            // The previous word is lowercased before lookup, so 'Etc.' matches an 'etc.' entry and
            // blocks capitalising the next word.
            if (text.NextToLastWord != null && _settings.FirstLetterExceptions.Contains(text.NextToLastWord.Original.ToLower()))
            {
                return false;
            }

            if (text.NextToLastWord?.IsSymbolsOnly == false)
            {
                string symbals = text.NextToLastWord.Original;
                char firstLetterIsFull = symbals[symbals.Length - 1];
                if (!_fullStopChars.Contains(firstLetterIsFull))
                {
                    return false;
                }
            }

            return true;
        }

        private AutoCorrectOperationResult CorrectSentenceCapsOperation(Text text)
        {
            char[] cLast = text.LastWord.SymbolsTrimmed.ToCharArray();
            
            // Words whose trimmed form does not begin with a lowercase letter, or that have a
            // later uppercase character, are left alone, so 'iPhone' and '3rd' stay unchanged.
            if (cLast.Length < 1 || !Char.IsLetter(cLast[0]) || Char.IsUpper(cLast[0]))
            {
                return null;
            }

            for (int i = 1; i < cLast.Length; i++)
            {
                if (Char.IsUpper(cLast[i]))
                {
                    return null;
                }
            }

            // Uses the TargetLanguage culture, so that culture's casing rules decide the new first
            // letter.
            cLast[0] = char.ToUpper(cLast[0], TargetLanguage);

            //modify last word in the input text
            text.LastWord.SymbolsTrimmed = new string(cLast);

            //construct result using:
            //  - Current (everything including white space characters on the right) of last word in the input
            //  - last word original length to calculate start offset
            //  - last word original length - 1 for end offset
            //  - define keepCursorPosition of result based on current approach (KeepCursorPosition = KeepCursorDistance == 0)
            Word lastWordInput = text.Words.Last();
            bool endInSpaces = lastWordInput.IsWhiteSpaceOnly;
            // For 'done. the ' this gives start = 10 - 1 - 3 = 6 and end = 8, which covers 'the',
            // with a keepCursorDistance of 1.
            int start = endInSpaces ? text.Original.Length - lastWordInput.Current.Length - text.LastWord.Original.Length : text.Original.Length - text.LastWord.Original.Length - 1;
            int end = start + text.LastWord.Original.Length - 1;
            int keepCursorDistance = text.Words.Last().Current.Length;
            return new AutoCorrectOperationResult(text.LastWord.Current, start, end, false, keepCursorDistance);
        }
        #endregion
    }
}
