using System;
using System.Linq;
using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Models;
using Garletor.TranslationStudio.AutoCorrect.SettingsManagement;

namespace Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Operations
{
    /// <summary>
    /// Lowers the second letter of a word begun with two capitals, such as "THe" into "The".
    /// </summary>
    internal class CorrectTwoInitialCaps : AutoCorrectOperationBase
    {
        public CorrectTwoInitialCaps(AutoCorrectSettingsModel autocorrectSettings) : base(autocorrectSettings, Constants.FullStopChars)
        {
        }

        #region Properties

        public override string Id => "CorrectTwoInitialCaps";

        public override bool ShouldExecute => _settings.CorrectTwoInitialCaps;

        public override bool IsTriggeredByWhitespace => true;

        public override int Order => 2;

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

            return CorrectTwoInitialCapsOperation(text);
        }
        #endregion

        #region Private methods
        private bool Preconditions(Text text)
        {
            if (!text.Words.Last().IsWhiteSpaceOnly)
            {
                return false;
            }

            // Two letters or fewer are skipped, so two-letter acronyms such as "OK" stay
            // unchanged.
            if (text.LastWord == null || text.LastWord.SymbolsTrimmed.Length <= 2)
            {
                return false;
            }
            
            if (_settings.TwoInitialCapsExceptions.Contains(text.LastWord.SymbolsTrimmed))
            {
                return false;
            }

            if (LastWordInOtherExceptionsList(text))
            {
                return false;
            }

            return true;
        }

        private AutoCorrectOperationResult CorrectTwoInitialCapsOperation(Text text)
        {
            char[] cLast = text.LastWord.SymbolsTrimmed.ToCharArray();

            // Only the second letter is lowered, and only when the rest of the word has no
            // capitals; a word in all capitals is left as typed.
            if (Char.IsUpper(cLast[0]) && Char.IsUpper(cLast[1]))
            {
                for (int i = 2; i < cLast.Length; i++)
                {
                    if (Char.IsUpper(cLast[i]))
                    {
                        return null;
                    }
                }
                cLast[1] = Char.ToLower(cLast[1]);
            }
            else
            {
                return null;
            }

            //define whether there are any symbols or white spaces after the last word in the input
            Word lastWordInputText = text.Words.Last();
            int start;
            if (lastWordInputText.IsSymbolsOnly || lastWordInputText.IsWhiteSpaceOnly)
            {
                // The start is worked out from the original lengths before the word is changed;
                // for example "THe " of length 4 gives 4 - 3 - 1 = 0.
                start = text.Original.Length - text.LastWord.Original.Length - lastWordInputText.Original.Length;
            }
            else
            {
                start = text.Original.Length - text.LastWord.Original.Length - 1;
            }
                        
            //modify last word in the input text
            text.LastWord.SymbolsTrimmed = new string(cLast);

            //construct result using:
            //  - Current (everything including white space characters on the right) of last word in the input
            //  - last word original length (and symbols or white spaces length) to calculate start offset
            //  - last word original length - 1 for end offset
            //  - define keepCursorPosition of result based on current approach (KeepCursorPosition = KeepCursorDistance == 0)
            int end = start + text.LastWord.Original.Length - 1;
            int keepCursorDistance = text.Words.Last().Current.Length;
            return new AutoCorrectOperationResult(text.LastWord.Current, start, end, false, keepCursorDistance);
        }
        #endregion
    }
}
