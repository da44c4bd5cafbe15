using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Extensions;
using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Models;
using Garletor.TranslationStudio.AutoCorrect.SettingsManagement;
using Constants = Garletor.TranslationStudio.AutoCorrect.Constants;

namespace Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Operations
{
    /// <summary>
    /// Replaces the word with a dictionary value if such a dictionary value exists
    /// </summary>
    /// <example>
    /// This procedure would replace :-) with a smilie face
    /// </example>
    internal class ReplaceDictionaryEntry : AutoCorrectOperationBase
    {
        #region DataMembers

        // UI defined characters to trim before and after the word during actions.
        private static readonly char[] __trimChars = { '~', '`', '^', '&', '*', '(', ')', '-', '+', '=', '[', ']', '{', '}', '|', ':', ';', '<', '>' };
        /// <summary>
        /// Set afresh by each TryCorrect call, so one instance must not correct two texts at once.
        /// </summary>
        private Text _text;
        private IEnumerable<string> _wordsFromEndUntilFullStop;
        private string _lastWordLowerCased;
        private string _lastString;
        private readonly ReadOnlyCollection<string> _autoCorrectKeys;

        #endregion

        #region Constructors

        /// <summary>
        /// Keys are held longest first; nothing shown here reads this list, since lookups go
        /// straight to the dictionary.
        /// </summary>
        public ReplaceDictionaryEntry( AutoCorrectSettingsModel settings )
          : base( settings, Constants.TriggerChars )
        {
            _autoCorrectKeys = new ReadOnlyCollection<string>(
                   (from
                        key
                    in _settings.AutoCorrectEntries.Keys
                    orderby
                        key.Length descending
                    select key
                   ).ToList() );
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the unique identifier of the operation
        /// </summary>
        public override string Id
        {
            get
            {
                return "ReplaceAutoCorrectEntry";
            }
        }

        /// <summary>
        /// Returns whether the operation should execute on the text
        /// </summary>
        public override bool ShouldExecute
        {
            get
            {
                return _settings.ReplaceTextAsYouType;
            }
        }

        /// <summary>
        /// Returns whether the operation is triggered by whitespace
        /// </summary>
        public override bool IsTriggeredByWhitespace
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the order in which the auto correct operation is executed on the text
        /// </summary>
        public override int Order
        {
            get
            {
                return 1;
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

        /// <summary>
        /// Tries to replace the last word with a Dictionary value
        /// </summary>
        /// <returns>Returns true if the last word was replaced with a Dictionary value; otherwise, false</returns>
        public override AutoCorrectOperationResult TryCorrect(Text text)
        {
            // Every field is refreshed before Preconditions, which reads them; a stale value from
            // the previous call would otherwise leak in.
            _text = text;
            // Null when the segment holds no non-whitespace word, and Preconditions then stops the
            // operation.
            _lastWordLowerCased = text.LastWord?.Original.ToLower();
            var word = _text.Words.LastOrDefault();
            if (word != null)
            {
                // When no word exists, _lastString keeps its value from the previous call.
                _lastString = word.Original;
            }

            // The sequence is lazy, so it is walked again, from the current words, each time it is
            // enumerated.
            _wordsFromEndUntilFullStop = GetWordsFromEndUntilFullStop();

            // Null rather than a failed result means the operation does not apply to this text.
            var result = Preconditions();
            if (result == PreconditionStates.Error)
            {
                return null;
            }

            return ReplaceAutoCorrectEntryOperation();
        }

        private PreconditionStates Preconditions()
        {
            if (_settings.AutoCorrectEntries == null || _settings.AutoCorrectEntries.Count == 0)
            {
                return PreconditionStates.Error;
            }

            if (_lastWordLowerCased == null)
            {
                return PreconditionStates.Error;
            }

            if (TextInOtherExceptionsList())
            {
                return PreconditionStates.Error;
            }

            // The correction fires only once whitespace has been typed after the word, so the last
            // token must be whitespace only.
            if (!_text.Words.Last().IsWhiteSpaceOnly)
            {
                return PreconditionStates.Error;
            }

            return PreconditionStates.Success;
        }

        //Build a list of all words that have been typed up to the last full stop
        private IEnumerable<string> GetWordsFromEndUntilFullStop()
        {
            var sb = new StringBuilder();
            for (var i = _text.Words.Count - 1; i >= 0; i--)
            {
                var word = _text.Words[i];
                // An empty Original would throw here; this relies on ToWords never producing empty
                // tokens.
                var charFromEnd = word.Original[word.Original.Length - 1];
                if (Constants.FullStopChars.Contains( charFromEnd ) )
                {
                    break;
                }

                // Prepending builds growing suffixes: for "a b c" this yields "c", "b c", "a b c",
                // each lowercased and trimmed.
                sb.Insert( 0, _text.Words[i].Original );
                yield return sb.ToString().ToLower().Trim();
            }
        }

        private bool TextInOtherExceptionsList()
        {
            var exceptions = _settings.OtherExceptions;
            if (exceptions == null || exceptions.Count == 0)
            {
                return false;
            }

            // Quotes typed around the word do not stop it from matching an exception.
            var lowerCaseTrimmedWord = _lastWordLowerCased.QuotesTrimmed( TargetLanguage );

            if (exceptions.Contains(lowerCaseTrimmedWord))
            {
                return true;
            }

            // Multi-word exceptions are matched against every trailing phrase back to the last
            // full stop.
            foreach (var item in _wordsFromEndUntilFullStop)
            {
                if (exceptions.Contains(item))
                {
                    return true;
                }
            }

            return false;
        }

        //try and find the lastword in the AutoCorrect list
        //first see if it can be replaced without any trimming applied
        //the try using culture dependent quotes
        //the try the completely punctuation trim approach (using the 'trimChars' list)
        //this will happen if we are typing somewhere i the middle of a sentence for example
        //    Was that a tree? At second glance... =>
        //            "Was that a tree?" At second glance...
        //    here lastword is normally '...' but it could also be '...=>\r\n'
        private AutoCorrectOperationResult ReplaceAutoCorrectEntryOperation()
        {
            // The length of the trailing whitespace token, kept so the cursor stays after the
            // typed whitespace.
            var keepCursorDistance = _text.Words.Last().Current.Length;
            if ( _settings.AutoCorrectEntries.ContainsKey( _lastWordLowerCased ) )
            {
                _text.LastWord.Current = _settings.AutoCorrectEntries[_lastWordLowerCased];
                // The exact lowercased word is tried first, before any trimming.
                var startDistanceFromEndOfSegment = _text.Original.Length - _lastString.Length - _lastWordLowerCased.Length;
                var endDistanceFromEnd = startDistanceFromEndOfSegment + _text.LastWord.Original.Length - 1;
                return new AutoCorrectOperationResult( _text.LastWord.Current, startDistanceFromEndOfSegment, endDistanceFromEnd, false, keepCursorDistance );
            }

            var culturedQuotes = TargetLanguage.CultureDependentQuotes();
            var quotesAndTriggers = culturedQuotes.Union( Constants.TriggerChars );
            // Quotes, trigger characters and the UI trim list are stripped together in the trimmed
            // searches below.
            var trimCharacters = quotesAndTriggers.Union(__trimChars).ToArray();

            var autoCorrectSearchResult = SearchAutoCorrectEntriesForTrimmedWord( _text.LastWord, trimCharacters, keepCursorDistance );
            if ( autoCorrectSearchResult != null )
            {
                return autoCorrectSearchResult;
            }

            // Special Whitespace plus Smart Quote scenario. Checks the condition that
            // the quote is empty which means that we have typed e.g. "foo ”"
            // and the replacement is on the space character preceding the quote.
            if ( TargetLanguage.WhitespaceUsedWithSmartQuote() )
            {
                var smartQuote = new char[] { TargetLanguage.ClosingSmartQuote() };
                var quote = new string( smartQuote );

                // With a space before the closing quote, the last word is the quote alone, so the
                // entry sits in the previous word two characters back.
                if ( _text.NextToLastWord != null && string.Compare( _text.LastWord.Current, quote, StringComparison.OrdinalIgnoreCase ) == 0 )
                {
                    // checking condition whether the previous word is an AC entry
                    autoCorrectSearchResult = SearchForAutoCorrectEntriesForWord( _text.NextToLastWord.Current, 2 );
                    if ( autoCorrectSearchResult != null )
                    {
                        return autoCorrectSearchResult;
                    }
                }
            }

            // The last resort matches phrases that span several words back to the full stop.
            autoCorrectSearchResult = CheckDictionaryEntriesIteratingComposedWordsBackwards( trimCharacters );
            return autoCorrectSearchResult;
        }

        // Check the dictionary word by word (with try-n-compare) iterating the word till the
        // full stop from end to start.
        private AutoCorrectOperationResult CheckDictionaryEntriesIteratingComposedWordsBackwards( char[] trimCharacters )
        {
            var prevStringLength = 0;
            string prevSubstring = null;

            foreach ( var sentencePart in _wordsFromEndUntilFullStop )
            {
                // Typographic apostrophes are folded back to straight ones so that dictionary keys
                // written with ' still match.
                var s = sentencePart.Contains( '’' ) || sentencePart.Contains( '‘' ) ? sentencePart.Replace( '’', '\'' ) : sentencePart;

                //hack for weird bug with the editor control
                //if we try and match a space directly after a full stop (​U+0020​)
                //then continous spaces will be recorded as a single space which is wrong
                if ( prevSubstring != null && string.Compare( s, prevSubstring, StringComparison.OrdinalIgnoreCase ) == 0 )
                {
                    continue;
                }

                // A phrase no longer than the previous one adds no new text, so it is skipped.
                if ( s.Length > 0 && s.Length > prevStringLength )
                {
                    //first try with no modifications to the string
                    var autoCorrectSearchResult = SearchForAutoCorrectEntriesForWord( s );
                    if ( autoCorrectSearchResult != null )
                    {
                        return autoCorrectSearchResult;
                    }

                    //if we can't find an entry then try a trim that also captures the...
                    //...>\r\n catch via fullTrim
                    var fullTrim = s.Trim( trimCharacters );

                    //...>\r\n catch, via oneSideTrim
                    var oneSideTrim = s.TrimEnd( trimCharacters );
                    // The step back is the number of trim characters after the key, so the start
                    // offset leaves them in place.
                    autoCorrectSearchResult = SearchForAutoCorrectEntriesForWord( fullTrim, s.Length - oneSideTrim.Length );
                    if ( autoCorrectSearchResult != null )
                    {
                        return autoCorrectSearchResult;
                    }

                    // Special Whitespace plus Smart Quote scenario. IF define the quoteReplacement string
                    // with defining the "whitespace + smartquote" characters.
                    if ( TargetLanguage.WhitespaceUsedWithSmartQuote() && s.Length > 2 )
                    {
                        // No-break space plus closing quote, as ReplaceQuotes produces for
                        // languages that space their quotes.
                        var forceNBSP = '\u00a0' + new string( new char[] { TargetLanguage.ClosingSmartQuote() } );
                        if ( s.EndsWith( forceNBSP ) )
                        {
                            var lastWordWithoutStartQuote = s.Substring( 0, s.Length - forceNBSP.Length );
                            // Steps back three characters over the whitespace token, the no-break
                            // space and the quote.
                            autoCorrectSearchResult = SearchForAutoCorrectEntriesForWord( lastWordWithoutStartQuote, 3 );
                            if ( autoCorrectSearchResult != null )
                            {
                                return autoCorrectSearchResult;
                            }
                        }
                    }
                }

                prevStringLength = s.Length;
                prevSubstring = s;
            }

            return null;
        }

        // Function to handle dictionary checks that iterate words from end to the start.
        // It tries to find a match in the "current" word of the _text variable.
        private AutoCorrectOperationResult SearchForAutoCorrectEntriesForWord( string entryToSearch, int stepBackPosition = 0 )
        {
            if ( _settings.AutoCorrectEntries.ContainsKey( entryToSearch ) )
            {
                var originalText = _text.Current;

                var replace = _settings.AutoCorrectEntries[entryToSearch];
                var escapedWordToCorrect = Regex.Escape(entryToSearch);

                // replace
                var correctedText = Regex.Replace(originalText, escapedWordToCorrect, replace, RegexOptions.IgnoreCase);

                // char distance from end of the segment to the start of the replacement
                var startDistanceFromEndOfSegment = _text.Original.Length - _lastString.Length - entryToSearch.Length - stepBackPosition;

                //the endDistanceFromEnd will reference the last position of the entry (which is what we want as we will be just inserting here)
                var endDistanceFromEnd = startDistanceFromEndOfSegment + entryToSearch.Length - 1;

                // char distance from end of entry to end of current active word count - which if tacked onto the
                // startDistanceFromEndOfSegment would represent the distance from the end of the lastword
                var remainderOffset = _text.Words.Last().Current.Length + stepBackPosition;

                // Setting Current splits the corrected text into words again, so earlier Word
                // references become stale.
                _text.Current = correctedText;
                return new AutoCorrectOperationResult( replace, startDistanceFromEndOfSegment, endDistanceFromEnd, false, remainderOffset );
            }
            return null;
        }

        // Function to handle AC dictionary checks for words that are started and ended with As You Type Trigger Characters.
        // Because we need to know how to setup the open quote, it will try the word without trimming trigger chars to find
        // the open quote replacement entry value; and then it will trim the trigger chars and after getting the closing
        // quotes from the target language it will compare the last char of the word and set the preceding replacement quote.
        private AutoCorrectOperationResult SearchAutoCorrectEntriesForTrimmedWord( Word wordToOperateOn, char[] trimCharacters, int keepCursorDistance )
        {
            // Handles keys wrapped in symbols, such as [[foo]]; only the trimmed core is searched
            // for.
            var fullTrim = wordToOperateOn.Current.Trim( trimCharacters );

            // accounting for having typed various combos of trigger characters
            // such as [[foo]] and only having combined it into a dictionary entry as %5b%5bfoo%5d%5d
            // therefore we want to ensure that there was an actual trimchar operation made that we need to recover
            // else we have typed the plain word without triggers and also would like to be able to correct that
            // for example typing foo]]
            var oneSideTrim = wordToOperateOn.Current.TrimEnd( trimCharacters );
            // Trailing trim characters push the cursor distance further, so the cursor stays after
            // them.
            if ( wordToOperateOn.Current.Length > oneSideTrim.Length )
            {
                keepCursorDistance += wordToOperateOn.Current.Length - oneSideTrim.Length;
            }

            // if we do both trims and there is a dictionary entry left, then replace (also doing AC cleanup)
            if ( wordToOperateOn.Original.Length != fullTrim.Length && _settings.AutoCorrectEntries.ContainsKey( fullTrim ) )
            {
                var replace = _settings.AutoCorrectEntries[fullTrim];

                //to ensure correct default curly quote application we keep the preceding whitespace (e.g. now we have 'QA [test']')
                var originalStart = wordToOperateOn.Current.TrimStart( trimCharacters );

                wordToOperateOn.Current = Regex.Replace( wordToOperateOn.Current, Regex.Escape( fullTrim ), replace, RegexOptions.IgnoreCase );

                // Calculate the position using the original text.
                var startDistanceFromEndOfSegment = _text.Original.Length - _text.Words.Last().Original.Length - originalStart.Length;
                var endDistanceFromEnd = startDistanceFromEndOfSegment + fullTrim.Length - 1;

                return new AutoCorrectOperationResult( replace, startDistanceFromEndOfSegment, endDistanceFromEnd, false, keepCursorDistance );

            }

            return null;
        }

        #endregion Methods
    }
}
