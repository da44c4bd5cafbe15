using Garletor.FileTypeSupport.Filters.Yaml.Common;
using System;

namespace Garletor.FileTypeSupport.Filters.Yaml.Writer
{
    /// <summary>
    /// Reads the header of a literal or folded block, the part after the '|' or '&gt;' indicator.
    /// </summary>
    internal static class BlockHeaderUtils
    {
        /// <summary>
        /// Parses a block header per the YAML spec.
        /// </summary>
        /// <remarks>The YAML spec dictates that the indentation indicator and chomping type can be in any
        /// order and that the string can contain comments, so we need a robust way to do this.</remarks>
        public static void Parse(string blockHeader, out int indentationIndicator, out ChompingType chompingType)
        {
            // default values
            indentationIndicator = -1;
            // An indentation indicator of -1 means none was given; the caller then uses the
            // detected indentation instead.
            chompingType = ChompingType.Clip;

            var blockHeaderLength = blockHeader.Length;
            var i = 0;

            // skip past any leading whitespace
            while (i < blockHeaderLength && char.IsWhiteSpace(blockHeader[i]))
            {
                i++;
            }

            // parse the block header in a loop since it could feasibly be in any order per the spec
            while (i < blockHeaderLength)
            {
                var character = blockHeader[i];

                // stop parsing if we hit a comment
                // stop parsing if we hit a line break (necessary because we will have removed any line breaks)
                // stop parsing if we hit a newline (necessary since some methods return a block header plus a newline)
                if (char.IsWhiteSpace(character) || character == '#')
                {
                    // Any characters after the first whitespace or '#' are ignored.
                    break;
                }

                // parse the chomping type
                if (character == '-')
                {
                    // When '-' and '+' both appear, whichever comes last decides the chomping
                    // type.
                    chompingType = ChompingType.Strip;
                }
                else if (character == '+')
                {
                    chompingType = ChompingType.Keep;
                }

                // parse the indentation indicator
                // support indentation indicators > 9
                else if (char.IsDigit(character))
                {
                    // Digits build up a decimal number, so "12" gives 1*10+2 = 12.
                    var baseValue = indentationIndicator < 0 ? 0 : indentationIndicator;
                    indentationIndicator = baseValue * 10 + (character - '0');
                }

                // skip past the character and start over
                i++;
            }
        }
    }
}
