/*
 * Encodes each character of a source alphabet as a fixed-length run of target alphabet characters,
 * and decodes such runs back. A character's source index is written as a base-N number, N being
 * the target alphabet size, least significant digit first. Every source character uses the same
 * number of digits, worked out once in the constructor. Both alphabets are mapped from character
 * to index so lookups work in each direction.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers
{

    public class CharacterSequenceTranscoder
    {
        private readonly int _nSource;
        private readonly int _nTarget;
        private readonly char[] _sourceAlphabet;
        private readonly char[] _targetAlphabet;
        private readonly IReadOnlyDictionary<char, int> _sourceCharToIndexMap;
        private readonly IReadOnlyDictionary<char, int> _targetCharToIndexMap;
        /// <summary>
        /// Digits per source character: the smallest count whose power of the target size covers
        /// the source size.
        /// </summary>
        private readonly int _charCountMultiplier;

        public CharacterSequenceTranscoder(char[] sourceAlphabet, char[] targetAlphabet)
        {
            _nSource = sourceAlphabet.Length;
            _nTarget = targetAlphabet.Length;

            _sourceAlphabet = sourceAlphabet;
            _targetAlphabet = targetAlphabet;

            _sourceCharToIndexMap = GetCharToIndexDictionary(sourceAlphabet);
            _targetCharToIndexMap = GetCharToIndexDictionary(targetAlphabet);

            _charCountMultiplier = GetNumberOfTargetCharsToRepresentASourceChar();
        }

        public string Encode(string input)
        {
            var sb = new StringBuilder();

            foreach (var inputCharacter in input)
            {
                // Input characters not in the source alphabet are dropped from the output. Empty
                // input yields an empty string.
                if (_sourceCharToIndexMap.TryGetValue(inputCharacter, out var sourceAlphabetIndex))
                {
                    // For example, index 25 with 3 target characters: 25 % 3 = 1 leaving 8, 8 % 3
                    // = 2 leaving 2, 2 % 3 = 2, giving target indices 1, 2, 2.
                    for (int i = 0; i < _charCountMultiplier; ++i)
                    {
                        sb.Append(_targetAlphabet[sourceAlphabetIndex % _nTarget]);
                        sourceAlphabetIndex /= _nTarget;
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reads the input in groups of _charCountMultiplier characters and rebuilds each source
        /// index from its group. Empty input yields an empty string.
        /// </summary>
        public string Decode(string input)
        {
            try
            {
                var sb = new StringBuilder();
                var n = input.Length;
                for (int i = 0; i < n;)
                {
                    int targetIndex = 0;
                    int mul = 1;
                    for (int j = 0; j < _charCountMultiplier; ++j)
                    {
                        // Indices 1, 2, 2 rebuild as 1 + 2*3 + 2*9 = 25. A character outside the
                        // target alphabet throws KeyNotFoundException, which is not caught here.
                        targetIndex += mul * _targetCharToIndexMap[input[i]];
                        mul *= _nTarget;
                        ++i;
                    }
                    sb.Append(_sourceAlphabet[targetIndex]);
                }

                return sb.ToString();
            }
            catch (System.IndexOutOfRangeException)
            {
                return null;
            }

        }

        private static IReadOnlyDictionary<char, int> GetCharToIndexDictionary(char[] characters)
        {
            var d = new Dictionary<char, int>();
            for (int i = 0, n = characters.Length; i < n; ++i)
            {
                // A repeated character makes Add throw ArgumentException, so each alphabet must
                // hold distinct characters.
                d.Add(characters[i], i);
            }

            return d;
        }

        private int GetNumberOfTargetCharsToRepresentASourceChar()
        {
            int i = 1;
            var powerN = _nTarget;
            // For 26 source and 3 target characters: 26 > 3 and 26 > 9, but 26 is not > 27, so the
            // result is 3.
            while (_nSource > powerN)
            {
                ++i;
                powerN *= _nTarget;
            }

            return i;
        }
    }
}
