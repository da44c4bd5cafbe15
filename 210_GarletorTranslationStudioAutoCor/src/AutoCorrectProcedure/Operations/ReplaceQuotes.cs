/*
 * Turns a straight double quote or apostrophe at the end of the text into the target language's
 * curly form. TryCorrect rejects empty text, then ReplaceQuotesOperation reads the last one or two
 * characters before any trailing whitespace. The character before the quote decides between the
 * opening and closing form: none, whitespace or an opening bracket gives the opening one. The
 * operation then rewrites text.Current as the prefix plus the new fragment. It returns the
 * fragment with its offsets for the caller. Other final characters return null and leave the text
 * untouched.
 */
using System;
using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Extensions;
using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Models;
using Garletor.TranslationStudio.AutoCorrect.SettingsManagement;
using Constants = Garletor.TranslationStudio.AutoCorrect.Constants;

namespace Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Operations
{
    /// <summary>
    /// Replaces quotes and apostrophes with language culture dependent smart quotes and apostrophes
    /// </summary>
    internal class ReplaceQuotes : AutoCorrectOperationBase
    {
        #region Constructors

        /// <summary>
        /// Passes the full-stop characters to the base class as this operation's character set,
        /// where the dictionary operation passes the trigger characters.
        /// </summary>
        public ReplaceQuotes( AutoCorrectSettingsModel autocorrectSettings )
          : base( autocorrectSettings, Constants.FullStopChars )
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Returns the unique identifier of the operation
        /// </summary>
        public override string Id
        {
            get
            {
                return "ReplaceQuotes";
            }
        }

        /// <summary>
        /// Returns whether the operation should execute on the text
        /// </summary>
        public override bool ShouldExecute
        {
            get
            {
                return _settings.AutoFormatReplaceQuotes;
            }
        }

        /// <summary>
        /// Returns whether the operation is triggered by whitespace
        /// </summary>
        public override bool IsTriggeredByWhitespace
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the order in which the auto correct operation is executed on the text
        /// </summary>
        public override int Order
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Boolean value to indicate whether the operation is a replace as you type autocorrect operation
        /// </summary>
        public override bool IsReplaceAsYouType
        {
            get
            {
                return true;
            }
        }

        #endregion Properties

        #region Methods

        public override AutoCorrectOperationResult TryCorrect(Text text)
        {
            // Null or empty text returns null before ReplaceQuotesOperation indexes into the
            // string.
            if(string.IsNullOrEmpty(text.Original))
            {
                return null;
            }

            return ReplaceQuotesOperation( text );
        }

        // Looks at the last one or two chars of the segment and selects a changed replacement value.
        private AutoCorrectOperationResult ReplaceQuotesOperation( Text text )
        {
            var currentLastWordText = text.Current;
            // Trailing whitespace is set aside so the quote is found even when a space follows it.
            // Its count becomes part of keepCursorDistance, and a zero count marks the cursor as
            // already at the end.
            var fulllastWordTrimmed = currentLastWordText.TrimEnd();
            var whitespaceTrimmedCount = currentLastWordText.Length - fulllastWordTrimmed.Length;

            var cursorAlreadyAtEnd = whitespaceTrimmedCount <= 0;

            var lastTwoChars = fulllastWordTrimmed.Length <= 2 ? fulllastWordTrimmed : fulllastWordTrimmed.Substring( fulllastWordTrimmed.Length - 2 );
            // Index of the final non-whitespace character, used as the startOffset. For example,
            // `ab"` gives 2, and a single character gives 0.
            var charsToReplace = fulllastWordTrimmed.Length > 1 ? fulllastWordTrimmed.Length - 1 : 0;
            var charLengthChange = charsToReplace;
            // Everything before the final character; the straight quote is dropped and the curly
            // fragment is appended after this prefix.
            var replacementOffset = fulllastWordTrimmed.Length <= 1 ? string.Empty : fulllastWordTrimmed.Substring( 0, fulllastWordTrimmed.Length - 1 );

            // Example: `ab "` has the last two characters ` "`, so the space before the quote
            // makes it an opening quote and Current becomes `ab ` plus that quote.
            switch ( lastTwoChars[lastTwoChars.Length - 1] )
            {
                case '"':
                    var useSpecialOpenQuoteHandling = TargetLanguage.WhitespaceUsedWithSmartQuote();
                    // When the language pairs whitespace with the smart quote, the fragment is two
                    // characters long, so the end offset and cursor distance each grow by one.
                    var extraReplaceLength = useSpecialOpenQuoteHandling ? 1 : 0;
                    var distanceFromEnd = useSpecialOpenQuoteHandling ? 1 : 0;
                    var quoteFragment = GetQuoteFragment( lastTwoChars, useSpecialOpenQuoteHandling );
                    text.Current = replacementOffset + quoteFragment;
                    return new AutoCorrectOperationResult( quoteFragment, charLengthChange, charsToReplace + distanceFromEnd, cursorAlreadyAtEnd, extraReplaceLength + whitespaceTrimmedCount );
                case '\'':
                    // The next-to-last word is needed only for the de-CH apostrophe rule in
                    // GetApostropheFragment.
                    var quoteFragm = new string( new char[] { GetApostropheFragment( lastTwoChars, text.NextToLastWord ) } );
                    text.Current = replacementOffset + quoteFragm;
                    return new AutoCorrectOperationResult( quoteFragm, charLengthChange, charsToReplace, cursorAlreadyAtEnd, whitespaceTrimmedCount );
                default:
                    return null;
            }
        }

        private string GetQuoteFragment( string lastChars, bool nbspWithQuote )
        {
            string quoteFragment;
            var openQuoteChar = TargetLanguage.OpeningSmartQuote();
            var closingQuoteChar = TargetLanguage.ClosingSmartQuote();
            var nextToLastCharIsOpeningBracket = NextToLastCharIsOpeningBracket( lastChars );

            // decide which curly quote to display
            if ( lastChars.Length == 1 || char.IsWhiteSpace( lastChars[0] ) || nextToLastCharIsOpeningBracket )
            {
                // The opening form puts the no-break space after the quote, and the closing form
                // puts it before, so the space always sits inside the quotes.
                quoteFragment = nbspWithQuote ? new string( new char[] { openQuoteChar, '\u00a0' } ) : new string( new char[] { openQuoteChar } );
            }
            else
            {
                quoteFragment = nbspWithQuote ? new string( new char[] { '\u00a0', closingQuoteChar } ) : new string( new char[] { closingQuoteChar } );
            }

            return quoteFragment;
        }

        private char GetApostropheFragment( string lastChars, Word nextToLastWord )
        {
            var nextToLastCharIsOpeningBracket = NextToLastCharIsOpeningBracket( lastChars );

            // This uses the same opening rule as GetQuoteFragment: a lone apostrophe, or one after
            // whitespace or an opening bracket, opens.
            if ( lastChars.Length == 1 || char.IsWhiteSpace( lastChars[0] ) || nextToLastCharIsOpeningBracket )
            {
                return TargetLanguage.OpeningSmartApostrophe();
            }

            // special handling is done for de-CH targetlanguage when
            // words are started with a single Quote we are unable to
            // distinguish between closing quote and possesive apostrophe
            if ( TargetLanguage.LCID == 2055 )
            {
                var sentenceFragment = nextToLastWord.SymbolsFromStart;
                // The closing apostrophe is chosen only when the next-to-last word's leading
                // symbols are exactly one opening smart apostrophe; otherwise the possessive form
                // is used.
                var isSentenceFragmentWrittenWithOpeningApostrophe = sentenceFragment.Length == 1 && string.CompareOrdinal( sentenceFragment, TargetLanguage.OpeningSmartApostrophe().ToString() ) == 0;
                return isSentenceFragmentWrittenWithOpeningApostrophe ? TargetLanguage.ClosingSmartApostrophe() : TargetLanguage.PossesiveApostrophe();
            }

            return TargetLanguage.ClosingSmartApostrophe();
        }

        private static bool NextToLastCharIsOpeningBracket( string lastChars )
        {
            var nextToLastCharIsOpeningBracket = false;
            // With fewer than two characters there is no character before the quote, so the result
            // stays false and the length check handles the opening case.
            if ( lastChars.Length >= 2 )
            {
                var nextToLastChar = lastChars[lastChars.Length - 2];
                nextToLastCharIsOpeningBracket = IsOpeningBracket( nextToLastChar );
            }
            return nextToLastCharIsOpeningBracket;
        }

        public static bool IsOpeningBracket(char c)
        {
            // Only round, square and curly opening brackets count; angle brackets and quote
            // characters do not.
            switch (c)
            {
                case '(':
                case '[':
                case '{':
                    return true;
            }
            return false;
        }
        #endregion Methods
    }
}
