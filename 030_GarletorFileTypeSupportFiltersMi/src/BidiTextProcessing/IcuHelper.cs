/*
 * Splits text into runs of left-to-right and right-to-left characters using the ICU bidirectional
 * algorithm. GetScriptItems runs the algorithm separately on leading whitespace, the trimmed
 * middle and trailing whitespace, then shifts each part's run starts into whole-text positions.
 * Each result is a list of run starts followed by an end entry at the text length. The two
 * character tests report ICU direction classes for one position.
 */
using Icu;
using Garletor.FileTypeSupport.Framework;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.BidiTextProcessing
{
    internal static class IcuHelper
    {
        /// <summary>
        /// targetLanguageIsRtl sets the paragraph level for every pass. Example: for "  abc " the
        /// leading count is 2 and the trailing count is 1, giving run starts 0, 2 and 5 plus the
        /// end entry 6.
        /// </summary>
        public static List<ScriptItemInfo> GetScriptItems(string text, bool targetLanguageIsRtl)
        {
            int textLength = text.Length;
            int indexOfFirstNotWhitespace = 0;
            for (; indexOfFirstNotWhitespace < textLength && char.IsWhiteSpace(text[indexOfFirstNotWhitespace]); indexOfFirstNotWhitespace++)
            {
            }

            // Counts trailing whitespace characters; text.Length minus this count is where the
            // trailing part starts.
            int lastNotWhitespaceIndex = 0;
            for (; textLength - lastNotWhitespaceIndex - 1 >= 0 && char.IsWhiteSpace(text[textLength - lastNotWhitespaceIndex - 1]); lastNotWhitespaceIndex++)
            {
            }

            List<ScriptItemInfo> scriptItems = new List<ScriptItemInfo>();
            // All-whitespace text, and text with no leading or trailing whitespace, take a single
            // pass.
            if (indexOfFirstNotWhitespace == text.Length || indexOfFirstNotWhitespace == 0 && lastNotWhitespaceIndex == 0)
            {
                GetScriptItemsImpl(text, targetLanguageIsRtl, scriptItems);
                return scriptItems;
            }

            List<ScriptItemInfo> scriptItemsStart = new List<ScriptItemInfo>();
            List<ScriptItemInfo> scriptItemsMiddle = new List<ScriptItemInfo>();
            List<ScriptItemInfo> scriptItemsEnd = new List<ScriptItemInfo>();
            if (indexOfFirstNotWhitespace != 0)
            {
                GetScriptItemsImpl(text.Substring(0, indexOfFirstNotWhitespace), targetLanguageIsRtl, scriptItemsStart);
            }

            GetScriptItemsImpl(text.Substring(indexOfFirstNotWhitespace, textLength - indexOfFirstNotWhitespace - lastNotWhitespaceIndex), targetLanguageIsRtl, scriptItemsMiddle);
            if (lastNotWhitespaceIndex != 0)
            {
                GetScriptItemsImpl(text.Substring(textLength - lastNotWhitespaceIndex), targetLanguageIsRtl, scriptItemsEnd);
            }

            // Count - 1 drops a part's end entry, since the next part starts at that same
            // position.
            for (int i = 0; i < scriptItemsStart.Count - 1; i++)
            {
                scriptItems.Add(scriptItemsStart[i]);
            }

            for (int j = 0; j < scriptItemsMiddle.Count - 1; j++)
            {
                scriptItemsMiddle[j].Pos += indexOfFirstNotWhitespace;
                scriptItems.Add(scriptItemsMiddle[j]);
            }

            // Without trailing whitespace the middle part's shifted end entry becomes the final
            // entry at text length; otherwise the trailing part supplies it.
            if (lastNotWhitespaceIndex == 0)
            {
                scriptItemsMiddle[scriptItemsMiddle.Count - 1].Pos += indexOfFirstNotWhitespace;
                scriptItems.Add(scriptItemsMiddle[scriptItemsMiddle.Count - 1]);
            }
            else
            {
                foreach (ScriptItemInfo item in scriptItemsEnd)
                {
                    item.Pos += textLength - lastNotWhitespaceIndex;
                    scriptItems.Add(item);
                }
            }

            return scriptItems;
        }

        private static void GetScriptItemsImpl(string text, bool targetLanguageIsRtl, List<ScriptItemInfo> result)
        {
            BiDi iCuBiDi = new BiDi();
            // Paragraph level 1 is right-to-left and 0 left-to-right; in the resolved levels an
            // odd value marks a right-to-left character.
            iCuBiDi.SetPara(text, (byte)(targetLanguageIsRtl ? 1 : 0), null);
            List<byte> levels = iCuBiDi.GetLevels().ToList();
            int textLength = text.Length;
            int levelsLength = levels.Count;
            if (textLength != levelsLength)
            {
                throw new FileTypeSupportException("Error while segmenting text with ICU: number of levels different from number of characters.");
            }

            int startOfLineIntervalIndex = 0;
            bool lineIntervalIsRightToLeft = false;
            // Only inner characters are adjusted, as each test needs both neighbours. Levels
            // change in place, so a left neighbour is tested with its adjusted level.
            for (int i = 1; i < textLength - 1; i++)
            {
                // A degree sign right after a character of ICU class Arabic number is forced to
                // level 1.
                if (i > 0 && text[i] == '°' && IsArabicNumeral(text, i - 1))
                {
                    levels[i] = 1;
                    continue;
                }

                // A listed symbol with at least one left-to-right neighbour is forced to level 0.
                if ((levels[i - 1] & 1) == 0 || (levels[i + 1] & 1) == 0)
                {
                    char character = text[i];
                    IEnumerable<char> specialSymbols = SpecialSymbols;
                    if (specialSymbols.Contains(character))
                    {
                        levels[i] = 0;
                    }
                }
            }

            // Each change of direction closes the previous run; the j != start check avoids an
            // empty left-to-right run when the first character is right-to-left. Example: levels
            // 0,0,1,1 give runs at 0 and 2, then the end entry 4.
            for (int j = 0; j < textLength; j++)
            {
                bool charDirectionIsRightToLeft = (levels[j] & 1) == 1;
                if (charDirectionIsRightToLeft != lineIntervalIsRightToLeft)
                {
                    if (j != startOfLineIntervalIndex)
                    {
                        result.Add(new ScriptItemInfo
                        {
                            Pos = startOfLineIntervalIndex,
                            IsRtl = lineIntervalIsRightToLeft
                        });
                    }

                    startOfLineIntervalIndex = j;
                    lineIntervalIsRightToLeft = charDirectionIsRightToLeft;
                }
            }

            if (startOfLineIntervalIndex < text.Length)
            {
                result.Add(new ScriptItemInfo
                {
                    Pos = startOfLineIntervalIndex,
                    IsRtl = lineIntervalIsRightToLeft
                });
            }

            result.Add(new ScriptItemInfo
            {
                Pos = text.Length,
                IsRtl = false
            });
        }

        public static bool IsArabicNumeral(string s, int pos)
        {
            // Surrogate halves return false, so ConvertToUtf32 only sees a single BMP character.
            if (char.IsHighSurrogate(s[pos]) || char.IsLowSurrogate(s[pos]))
            {
                return false;
            }

            int c = char.ConvertToUtf32(s, pos);
            Character.UCharDirection uCharDirection = Character.CharDirection(c);
            return uCharDirection == Character.UCharDirection.ARABIC_NUMBER;
        }

        public static bool HasNeutralDirection(string s, int pos)
        {
            // pos must hold a BMP character or the high half of a surrogate pair, or
            // ConvertToUtf32 throws.
            int value = char.ConvertToUtf32(s, pos);
            Character.UCharDirection uCharDirection = Character.CharDirection(value);
            return uCharDirection == Character.UCharDirection.BOUNDARY_NEUTRAL || uCharDirection == Character.UCharDirection.OTHER_NEUTRAL || uCharDirection == Character.UCharDirection.WHITE_SPACE_NEUTRAL;
        }

        private static readonly char[] SpecialSymbols = new char[]
        {
            '℃',
            '°',
            '”',
            '“',
            '™'
        };
    }
}
