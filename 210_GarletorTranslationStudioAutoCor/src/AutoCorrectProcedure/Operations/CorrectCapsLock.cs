/*
 * Repairs a word typed with Caps Lock left on, turning 'hELLO' into 'Hello', and then asks the
 * keyboard to switch the Caps Lock state. TryCorrect acts only while Console.CapsLock reports the
 * key as on. Preconditions then checks the text, and CorrectCapsLockOperation rewrites the last
 * word inside the given Text and returns it with its offsets. The operation is gated by the
 * CorrectCapsLock setting, runs first by Order and fires on whitespace.
 */
using System;
using System.Linq;
using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Models;
using Garletor.TranslationStudio.AutoCorrect.SettingsManagement;

namespace Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Operations
{
	internal class CorrectCapsLock : AutoCorrectOperationBase
    {
		#region Constructors

		public CorrectCapsLock(AutoCorrectSettingsModel autocorrectSettings) : base(autocorrectSettings, Constants.FullStopChars)
        {
        }

        #endregion

        #region Properties

        public override string Id => "CorrectCapsLock";

        public override bool ShouldExecute => _settings.CorrectCapsLock;

        public override bool IsTriggeredByWhitespace => true;

        public override int Order => 1;

        public override bool IsReplaceAsYouType => false;

        #endregion

        #region Public methods

        public override AutoCorrectOperationResult TryCorrect(Text text)
        {
            // Reads the live key state, so the same text is ignored whenever Caps Lock is off.
            if (!System.Console.CapsLock)
            {
                return null;
            }

            if(!Preconditions(text))
            {
                return null;
            }

            return CorrectCapsLockOperation(text);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Accepts only text that ends in a whitespace-only word and whose trimmed last word has at
        /// least two characters, starts with a lowercase character, has no other lowercase
        /// character and is not in the other exceptions list; 'hELLO ' passes, while 'hello ' and
        /// 'HELLO ' do not.
        /// </summary>
        private bool Preconditions(Text text)
        {
            Word lastWord = text.LastWord;
            if (!text.Words.Last().IsWhiteSpaceOnly)
            {
                return false;
            }
            
            if (lastWord == null)
            {
                return false;
            }

            if (lastWord.SymbolsTrimmed.Length <= 1)
            {
                return false;
            }
            
            if (!Char.IsLower(lastWord.SymbolsTrimmed[0]))
            {
                return false;
            }

            for (int i = 1; i < text.LastWord.SymbolsTrimmed.ToCharArray().Length; i++)
            {
                if (Char.IsLower(text.LastWord.SymbolsTrimmed.ToCharArray()[i]))
                {
                    return false;
                }
            }

            if (LastWordInOtherExceptionsList(text))
            {
                return false;
            }

            return true;
        }

        private static AutoCorrectOperationResult CorrectCapsLockOperation(Text text)
        {
            char[] cLast = text.LastWord.SymbolsTrimmed.ToCharArray();

            if (Char.IsUpper(cLast[0]))
            {
                return null;
            }

            //make a hint for switching Caps Lock state afterwards (upper, lower, upper, lower)
            cLast[0] = char.ToUpper(cLast[0]);

            // Records that a separator was just seen, so the next lowercase letter is treated as
            // the start of a new part and raised.
            bool swapNextOne = false;
            // Example: 'hELLO-wORLD' becomes 'Hello-World', because uppercase letters are lowered,
            // '-' sets the flag and 'w' is raised. Digits neither set nor clear the flag, and a
            // lowercase letter with no separator before it stops the loop, leaving the rest as
            // typed.
            for (int i = 1; i < cLast.Length; i++)
            {
                char currentLetter = cLast[i];
                if (Char.IsLetter(currentLetter))
                {
                    if (Char.IsUpper(currentLetter))
                    {
                        cLast[i] = Char.ToLower(currentLetter);
                    }
                    else if (Char.IsLower(currentLetter))
                    {
                        if (!swapNextOne)
                        {
                            break;
                        }

                        cLast[i] = Char.ToUpper(currentLetter);
                        swapNextOne = false;
                    }
                }
                else if (!Char.IsLetter(currentLetter) && !Char.IsNumber(currentLetter))
                {
                    //non-letter and non-number char - swap next letter upper/lower
                    swapNextOne = true;
                }
            }
            //modify last word in the input text
            text.LastWord.SymbolsTrimmed = new string(cLast);

            //switch Caps Lock state
            Keyboard.SwitchCapsLockState();

            //construct result using:
            //  - Current (everything including white space characters on the right) of last word in the input
            //  - last word original length to calculate start offset
            //  - last word original length - 1 for end offset
            //  - define keepCursorPosition of result based on current approach (KeepCursorPosition = KeepCursorDistance == 0)
            Word lastWordInput = text.Words.Last();
            bool spaceAtEnd = lastWordInput.IsWhiteSpaceOnly;
            // With trailing whitespace, start is the text length minus that whitespace minus the
            // typed length of the last word; for 'a hELLO ' this is 8 - 1 - 5 = 2, so end is 2 + 5
            // - 1 = 6 and keepCursorDistance is 1.
            int start = spaceAtEnd ? text.Original.Length - lastWordInput.Current.Length - text.LastWord.Original.Length : text.Original.Length - text.LastWord.Original.Length - 1;
            int end = start + text.LastWord.Original.Length - 1;
            int keepCursorDistance = text.Words.Last().Current.Length;
            // The result carries the edited word's Current and false for KeepCursorPosition, with
            // the cursor distance equal to the length of the trailing whitespace.
            return new AutoCorrectOperationResult(text.LastWord.Current, start, end, false, keepCursorDistance);
        }
        #endregion
    }
}
