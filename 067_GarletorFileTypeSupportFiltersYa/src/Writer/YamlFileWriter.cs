/*
 * Rebuilds a YAML file by streaming the source text to the target and replacing the text of each
 * scalar node with its new value. _currentLocation tracks the line and column reached in the
 * source. Process copies everything before a node's start, consumes the node's source text and
 * writes the replacement that ScalarStylesHelper builds for the node's style. Nodes must arrive in
 * ascending source order, because text already passed cannot be revisited. Copied line breaks are
 * rewritten to _lineBreakType, and Close copies the remainder and disposes the reader and writer,
 * which this class owns.
 */
using System;
using System.IO;
using System.Text;

using Garletor.FileTypeSupport.Filters.Yaml.Common;

namespace Garletor.FileTypeSupport.Filters.Yaml.Writer
{
    internal class YamlFileWriter : IDisposable
    {
        /// <summary>
        /// Dispose disposes both and sets them to null, which is how Close recognises that it has
        /// already run.
        /// </summary>
        private TextReader _source;
        private TextWriter _target;
        private readonly string _lineBreakType;
        private readonly ScalarStylesHelper _scalarStylesHelper;

        private Location _currentLocation;

        public YamlFileWriter(TextReader sourceReader, TextWriter targetWriter, string lineBreakType)
        {
            _source = sourceReader;
            _target = targetWriter;
            _lineBreakType = lineBreakType;

            _currentLocation.Line = 1;
            _currentLocation.Column = 1;

            _scalarStylesHelper = new ScalarStylesHelper(_lineBreakType);
        }

        /// <summary>
        /// For literal and folded scalars, the whole original block, header line included, is read
        /// with its breaks as '\n', and its header, indentation and trailing break count go to the
        /// helper with the new value. Quoted and plain scalars are simply skipped and replaced. A
        /// type not listed only copies up to its start, and its text is copied by later calls.
        /// </summary>
        public void Process(NodeToWrite node)
        {
            CopyUntil(node.StartLocation);

            switch (node.Type)
            {
                case NodeType.Literal:
                    StringBuilder literalScalarSourceText = ExtractBlockScalarFromSource(node.EndLocation);
                    string outputLiteralScalar = _scalarStylesHelper.GetTargetForLiteralScalar(
                        node.Value,
                        GetBlockHeaderLine(literalScalarSourceText),
                        DetectIndentation(literalScalarSourceText),
                        GetNumberOfTrailingLineBreaks(literalScalarSourceText));
                    _target.Write(outputLiteralScalar);
                    break;
                case NodeType.Folded:
                    StringBuilder foldedScalarSourceText = ExtractBlockScalarFromSource(node.EndLocation);
                    string outputFoldedScalar = _scalarStylesHelper.GetTargetForFoldedScalar(
                        node.Value,
                        GetBlockHeaderLine(foldedScalarSourceText),
                        DetectIndentation(foldedScalarSourceText),
                        GetNumberOfTrailingLineBreaks(foldedScalarSourceText));
                    _target.Write(outputFoldedScalar);
                    break;
                case NodeType.SingleQuoted:
                    SkipUntil(node.EndLocation);
                    _target.Write(_scalarStylesHelper.GetTargetForSingleQuotedScalar(node.Value));
                    break;
                case NodeType.DoubleQuoted:
                    SkipUntil(node.EndLocation);
                    _target.Write(_scalarStylesHelper.GetTargetForDoubleQuotedScalar(node.Value));
                    break;
                case NodeType.Plain:
                    SkipUntil(node.EndLocation);
                    _target.Write(_scalarStylesHelper.GetTargetForPlainScalar(node.Value));
                    break;
            }
        }

        /// <summary>
        /// The remainder is copied character by character without line break rewriting, then the
        /// target is flushed, closed and disposed. A second call does nothing, because Dispose has
        /// set _source to null.
        /// </summary>
        public void Close()
        {
            if (_source != null)
            {
                int c;
                while ((c = _source.Read()) != -1)
                {
                    _target.Write((char)c);
                }

                _target.Flush();
                _target.Close();
                Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            _source?.Dispose();
            _target?.Dispose();

            _source = null;
            _target = null;
        }

        private void CopyUntil(Location location)
        {
            while (_currentLocation.CompareTo(location) < 0)
            {
                int peekedChar = _source.Read();
                if (peekedChar == -1)
                {
                    break;
                }

                if (peekedChar == '\n' || (peekedChar == '\r' && _source.Peek() != '\n'))
                {
                    _target.Write(_lineBreakType);
                    _currentLocation.Line++;
                    _currentLocation.Column = 1;
                }
                else if (peekedChar != '\r')
                {
                    _target.Write((char)peekedChar);
                    _currentLocation.Column++;
                }
            }
        }

        /// <summary>
        /// Consumes the source up to location without writing anything, dropping the original
        /// scalar text before its replacement is written.
        /// </summary>
        private void SkipUntil(Location location)
        {
            while (_currentLocation.CompareTo(location) < 0)
            {
                int peekedChar = _source.Read();
                if (peekedChar == -1)
                {
                    break;
                }

                if (peekedChar == '\n' || (peekedChar == '\r' && _source.Peek() != '\n'))
                {
                    _currentLocation.Line++;
                    _currentLocation.Column = 1;
                }
                else
                {
                    _currentLocation.Column++;
                }
            }
        }

        /// <summary>
        /// Consumes the source up to blockEndLocation and returns that text with each line break as
        /// a single '\n' and other '\r' characters dropped, for example "|+\n  a\n" for a literal
        /// block with one content line.
        /// </summary>
        private StringBuilder ExtractBlockScalarFromSource(Location blockEndLocation)
        {
            StringBuilder result = new StringBuilder();

            while (_currentLocation.CompareTo(blockEndLocation) < 0)
            {
                int peekedChar = _source.Read();

                if (peekedChar == '\n' || (peekedChar == '\r' && _source.Peek() != '\n'))
                {
                    result.Append('\n');
                    _currentLocation.Line++;
                    _currentLocation.Column = 1;
                }
                else
                {
                    _currentLocation.Column++;
                    if (peekedChar != '\r')
                    {
                        result.Append((char)peekedChar);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the first line including its '\n', for example "|+\n" from "|+\n  a\n". If there
        /// is no '\n', it returns the whole text.
        /// </summary>
        private string GetBlockHeaderLine(StringBuilder blockScalarContent)
        {
            int totalLength = blockScalarContent.Length;

            int length;
            for (length = 0; length < totalLength; length++)
            {
                if (blockScalarContent[length] == '\n')
                {
                    break;
                }
            }

            return blockScalarContent.ToString(0, Math.Min(length + 1, totalLength));
        }

        /// <summary>
        /// Counts the '\n' characters at the end, skipping spaces between them and stopping at the
        /// first other character. Example: "|\n  a\n\n  " gives 2.
        /// </summary>
        private int GetNumberOfTrailingLineBreaks(StringBuilder blockScalarContent)
        {
            int count = 0;
            for (int i = blockScalarContent.Length - 1; i >= 0; i--)
            {
                if (blockScalarContent[i] == '\n')
                {
                    count++;
                }
                else if (blockScalarContent[i] != ' ')
                {
                    break;
                }
            }

            return count;
        }

        /// <summary>
        /// Skips the header line, then counts the leading spaces of the first line that has a
        /// non-space character; a blank line resets the count at its '\n'. Example: "|\n\n    b\n"
        /// gives 4. Text without any '\n' gives 0.
        /// </summary>
        private int DetectIndentation(StringBuilder blockScalarContent)
        {
            int totalLength = blockScalarContent.Length;
            int index;
            for (index = 0; index < totalLength; index++)
            {
                if (blockScalarContent[index] == '\n')
                {
                    break;
                }
            }

            // Skip the line break
            index++;

            int result = 0;
            for (; index < totalLength; index++)
            {
                char peekedChar = blockScalarContent[index];

                if (peekedChar == ' ')
                {
                    result++;
                }
                else if (peekedChar == '\n')
                {
                    result = 0;
                }
                else
                {
                    break;
                }
            }

            return result;
        }
    }
}
