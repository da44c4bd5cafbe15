/*
 * Splits a character stream into blocks of lines separated by one or more empty lines. A
 * three-character window (current, next, after-next) lets it recognise LF, CR and CR+LF newlines
 * and blank-line boundaries without pushing characters back. Each Read first skips the newlines
 * between blocks, optionally invoking a callback once per newline. It then collects lines until a
 * blank line or end of input. Each collected line ends in "\n" except the last. Callers repeat
 * Read until it returns null, and Dispose disposes the wrapped reader.
 */
using System;
using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Common
{
    // A block is a non-empty sequence of lines surrounded by empty lines.
    // LF, CR and CR+LF are all supported as newline characters.
    // This method should work for any text based format.
    internal sealed class SubtitleBlockReader : IDisposable
    {
        private const int EndOfInput = -1;

        private readonly ISubtitlesProgressReporter _progressReporter;
        private readonly Action _callbackForNewLinesOutsideOfBlocks;        
        private TextReader _reader;
        private int _currentLineIndex;
        private int _charactersProcessed;
        private readonly StringBuilder _blockBuilder;
        private int _currentChar;
        private int _nextChar;
        private int _afterNextChar;

        public SubtitleBlockReader(TextReader reader, ISubtitlesProgressReporter progressReporter, Action callbackForNewLinesOutsideOfBlocks = null)
        {
            _progressReporter = progressReporter;
            _callbackForNewLinesOutsideOfBlocks = callbackForNewLinesOutsideOfBlocks;

            _reader = reader;
            _blockBuilder = new StringBuilder();
            _currentLineIndex = 0;
            _charactersProcessed = 0;
            
            // Filling the window here lets HasBlockFinished look two characters ahead from the
            // very first Read.
            _currentChar = _reader.Read();
            _nextChar = _reader.Read();
            _afterNextChar = _reader.Read();
        }

        public Block Read()
        {
            ConsumeNewLines();

            if (_currentChar == EndOfInput)
            {
                return null;
            }

            var block = new Block { StartLineNumber = _currentLineIndex };

            while (!HasBlockFinished())
            {
                // A '\n' or a lone '\r' ends a line and is stored as '\n'. For "a\r\nb" the '\r'
                // is skipped and the following '\n' closes "a\n".
                if (_currentChar == '\n' || (_currentChar == '\r') && (_nextChar != '\n'))
                {
                    _blockBuilder.Append('\n');
                    block.Lines.Add(_blockBuilder.ToString());
                    _blockBuilder.Clear();
                }
                //A '\r' that is followed by '\n' is ignored
                else if (_currentChar != '\r')
                {
                    _blockBuilder.Append((char)_currentChar);
                }

                MoveToNextCharacter();
            }
            // Passes the total number of characters consumed so far, not the count for this block.
            _progressReporter?.ReportNrOfCharactersProcessed(_charactersProcessed);

            // The loop stops on the newline that begins a blank line without appending it, so the
            // final line is added here without '\n'. For example, "a\nb\n\n" gives "a\n" and "b".
            if (_blockBuilder.Length > 0)
            {
                block.Lines.Add(_blockBuilder.ToString());
            }

            _blockBuilder.Clear();

            return block;
        }
        
        private void ConsumeNewLines()
        {
            var previousChar = -1;
            while (_currentChar == '\n' || _currentChar == '\r')
            {
                //A '\n' right after a '\r' belongs to the same newline
                if (previousChar != '\r' || _currentChar == '\r')
                {
                    _callbackForNewLinesOutsideOfBlocks?.Invoke();
                }

                previousChar = _currentChar;

                MoveToNextCharacter();
            }
        }

        private void MoveToNextCharacter()
        {
            _charactersProcessed++;
            // Counts a line at '\n' or at a lone '\r', so a CR+LF pair advances the index once, on
            // its '\n'.
            if (_currentChar == '\n' || (_currentChar == '\r') && (_nextChar != '\n'))
            {
                _currentLineIndex++;
            }

            _currentChar = _nextChar;
            _nextChar = _afterNextChar;
            _afterNextChar = _reader.Read();
        }

        public void Dispose()
        {
            _reader?.Dispose();
            _reader = null;
        }

        /// <summary>
        /// Returns true at end of input, or when the current newline is followed by another newline
        /// or by end of input. For a CR+LF pair, it checks the character after the pair instead.
        /// </summary>
        public bool HasBlockFinished()
        {
            if (_currentChar == EndOfInput)
            {
                return true;
            }

            if (_currentChar == '\n')
            {
                if (_nextChar == '\n' || _nextChar == '\r' || _nextChar == EndOfInput)
                {
                    return true;
                }
            }

            return _currentChar == '\r' &&
                   (_nextChar == EndOfInput || _nextChar == '\r' ||
                    (_nextChar == '\n' && 
                     (_afterNextChar == '\n' || _afterNextChar == '\r' || _afterNextChar == EndOfInput)
                    )
                   );
        }
    }
}
