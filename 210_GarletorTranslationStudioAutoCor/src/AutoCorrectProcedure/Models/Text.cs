using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Extensions;
using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Operations;

namespace Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Models
{
    /// <summary>
    /// Segment text hierarchy which allows the AutoCorrect procedure to easily manipulate the text
    /// (In TS 9.0 we consider both source and target segments to be 'text').
    /// </summary>
    public class Text
    {
        private Word[] _words;

        /// <summary>
        /// fullSegment is only stored; the words come from subSegment alone.
        /// </summary>
        public Text( string subSegment, string fullSegment = null )
        {
            Original = subSegment;
            BreakSegmentToWords( subSegment );
            FullSegment = fullSegment;
        }

        internal string FullSegment { get; }

        /// <summary>
        /// The original text
        /// </summary>
        public string Original { get; private set; }

        /// <summary>
        /// The current text
        /// </summary>
        public string Current
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var word in _words)
                {
                    sb.Append(word.Current);
                }

                return sb.ToString();
            }
            set
            {
                // Rebuilds every Word, so Original stays the constructor text while the words take
                // on the new value as their originals.
                BreakSegmentToWords(value);
            }
        }

        /// <summary>
        /// The next to Last Word in the segment (not taking tags into account)
        /// </summary>
        public Word NextToLastWord { get; private set; }

        /// <summary>
        /// The last Word in the segment (not taking tags into account)
        /// </summary>
        public Word LastWord { get; private set; }

        /// <summary>
        /// Returns the character offset of the last word from the start of the segment.
        /// </summary>
        public int LastWordOffset
        {
            get; private set;
        }

        /// <summary>
        /// Returns a list of words
        /// </summary>
        public IList<Word> Words
        {
            get
            {
                // Returns a copy, so adding or removing items does not change the text; the Word
                // objects themselves are shared.
                return _words.ToList();
            }
        }

        /// <summary>
        /// Return the number words
        /// </summary>
        public int WordCount
        {
            get;
            private set;
        }

        private void BreakSegmentToWords( string segment )
        {
            // Cleared first so that text with no non-blank words leaves both as null.
            NextToLastWord = null;
            LastWord = null;
            // With null input _words keeps its previous array, or stays null on first use.
            if ( segment == null )
            {
                return;
            }

            var words = segment.ToWords();
            _words = new Word[words.Count];

            var lastWordIndex = 0;
            // Note index loop starts at the end, so the first element is the last word
            // words are in correct order
            for (var i = words.Count - 1; i >= 0; i--)
            {
                var wordStr = words[i];

                if ( !string.IsNullOrWhiteSpace( wordStr ) && LastWord == null )
                {
                    LastWord = new Word( wordStr );
                    _words[i] = LastWord;
                    lastWordIndex = i;
                }
                else if ( !string.IsNullOrWhiteSpace( wordStr ) && LastWord != null && NextToLastWord == null )
                {
                    NextToLastWord = new Word( wordStr );
                    _words[i] = NextToLastWord;
                }
                else
                {
                    _words[i] = new Word( wordStr );
                }
            }

            // Counts non-blank tokens only; whitespace tokens are left out.
            WordCount = words.Count( word => !string.IsNullOrWhiteSpace( word ) );
            LastWordOffset = 0;
            //Get offset of last word:
            //If the lastword begins the segment: It wont have been counted so we need to check to see if we are starting the segment at that point
            if ( lastWordIndex > 0 )
            {
                //Count the chars up to the last word (without the last word) to get the offset to the last word from the start of the segment
                for ( var i = 0; i < words.Count - 1 && i < lastWordIndex; i++ )
                {
                    LastWordOffset += words[i].Length;
                }
            }
        }

        public override string ToString()
        {
            return Current;
        }
    }
}
