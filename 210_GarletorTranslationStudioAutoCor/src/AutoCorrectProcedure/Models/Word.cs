/*
 * Holds one piece of segment text as a fixed Original and an editable Current, and exposes Current
 * in three parts: leading symbols, a trimmed middle and trailing symbols. Setting any one part
 * rebuilds Current from the new value and the other two parts as read from the old Current.
 */
using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Extensions;

namespace Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Models
{
    /// <summary>
    /// Word hierarchy which allows the AutoCorrect procedure to easily manipulate parts of text.
    /// </summary>
    public class Word
    {
        #region Constructors

        /// <summary>
        /// Both values start equal, and Original is assigned only here, so it keeps the constructor
        /// value however Current is edited later.
        /// </summary>
        public Word( string word )
        {
            Original = word;
            Current = word;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The original word
        /// </summary>
        public string Original { get; private set; }

        /// <summary>
        /// The current word
        /// </summary>
        public string Current { get; set; }

        public bool IsWhiteSpaceOnly
        {
            get { return string.IsNullOrEmpty( Current ) || string.IsNullOrWhiteSpace( Current ); }
        }

        public bool IsSymbolsOnly
        {
            // True when the leading and trailing symbol runs are the same string and that run
            // covers every character of Current, so the word has no middle part.
            get { return SymbolsFromStart == SymbolsFromEnd && Current.Length == SymbolsFromStart.Length; }
        }

        public string SymbolsFromStart
        {
            get
            {
                return Current.SymbolsFromStart();
            }
            set
            {
                // Current is captured first so the middle and trailing parts come from the old
                // value. For a symbols-only word the leading and trailing runs are one and the
                // same run, so the value replaces the whole word; appending the trailing run would
                // add those symbols again.
                var currentWord = Current;
                Current = IsSymbolsOnly ? value : value + currentWord.SymbolsTrimmed() + currentWord.SymbolsFromEnd();
            }
        }

        public string SymbolsFromEnd
        {
            get
            {
                return Current.SymbolsFromEnd();
            }
            set
            {
                var currentWord = Current;
                Current = IsSymbolsOnly ? value : currentWord.SymbolsFromStart() + currentWord.SymbolsTrimmed() + value;
            }
        }

        public string SymbolsTrimmed
        {
            get
            {
                return Current.SymbolsTrimmed();
            }
            set
            {
                var currentWord = Current;
                // Unlike the two symbol setters, this keeps both symbol runs even for a
                // symbols-only word, and inserts the value between them.
                Current = currentWord.SymbolsFromStart() + value + currentWord.SymbolsFromEnd();
            }
        }

        #endregion

        public override string ToString()
        {
            return Current;
        }
    }
}
