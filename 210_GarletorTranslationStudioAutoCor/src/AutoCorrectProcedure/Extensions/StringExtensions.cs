using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Extensions;

internal static class StringExtensions
{
    /// <summary>
    /// Take symbols from the start till the first letter occurs
    /// "(asd)" -> "("
    /// </summary>
    public static string SymbolsFromStart(this string word)
    {
        // Any non-letter counts as a symbol, digits included. An empty word gives "", and a word
        // with no letters is returned whole.
        int symbolsLength = 0;
        for (int index = 0; index < word.Length; index++)
            if (char.IsLetter(word[index]))
                break;
            else symbolsLength++;

        return word.Substring(0, symbolsLength);
    }

    /// <summary>
    /// Returns symbols trimmed from the start and end of the given string
    /// "(*D- G-H...##" -> "D- G-H"
    /// </summary>
    public static string SymbolsTrimmed(this string word)
    {
        var symbolsFromStart = word.SymbolsFromStart();
        var symbolsFromEnd = word.SymbolsFromEnd();
        // For a word with no letters, both ends return the whole word. For "--" this gives 2 - 2 -
        // 2 = -2, which is clamped to 0, so the result is "".
        var length = word.Length - symbolsFromStart.Length - symbolsFromEnd.Length;

        if (length < 0)
            length = 0;

        return word.Substring(symbolsFromStart.Length, length);
    }

    /// <summary>
    /// QuotesTrimmed eliminates all (!) existing quotings from the given string and
    /// returns the trimmed string.
    /// </summary>
    /// <param name="word">String the quotes should be deleted from.</param>
    /// <param name="cultureInfo">CultureInfo object containing the culture information of the string.</param>
    /// <returns>String as given but trimmed from quotes.</returns>
    public static string QuotesTrimmed(this string word, CultureInfo cultureInfo)
    {
        var quotes = cultureInfo.CultureDependentQuotes();
        // Trim removes these marks only at the ends; quotes inside the word stay.
        return word.Trim(quotes);
    }

    /// <summary>
    /// Take symbols from the end till the first letter occurs
    /// </summary>
    public static string SymbolsFromEnd(this string word)
    {
        int symbolsLength = 0;
        for (int index = word.Length - 1; index >= 0; index--)
            if (char.IsLetter(word[index]))
                break;
            else symbolsLength++;

        // Example: "ab.)" counts 2 trailing symbols and returns ".)".
        return word.Substring(word.Length - symbolsLength, symbolsLength);
    }

    /// <summary>
    /// Splits the text into runs of dividers and runs of other characters.
    /// "   sdf--) asd" -> ["   ", "sdf--)", " ", "asd"]
    /// </summary>
    public static List<string> ToWords(this string text)
    {
        // Whitespace and regular quotes together form the dividers, so runs of quotes come out as
        // their own entries, separate from words.
        char[] whitespaces = Constants.Whitespaces.ToArray();
        char[] quoteChars = Constants.Quotes.RegularQuotes();
        return text.ToWords(whitespaces.Union(quoteChars).ToArray());
    }

    public static List<string> ToWords(this string text, char[] dividers)
    {
        // Empty text never enters the loop and returns an empty list.
        var wordsList = new List<string>();

        char[] strChar = text.ToCharArray();
        char[] wordChar = new char[text.Length];

        var wordLength = 0;
        var textLength = 0;
        bool finishedWord = false;

        while (textLength < text.Length)
        {
            // The first character fixes whether this run is dividers or other text. The run ends
            // at the first character whose divider status differs.
            bool firstSymbolIsDivider = dividers.Contains(strChar[textLength]);

            while (!finishedWord)
            {
                wordChar[wordLength++] = strChar[textLength++];

                // At the end of the text, the loop leaves with finishedWord still false; the reset
                // below covers both exits.
                if (textLength >= text.Length)
                    break;
                var secondSymbolIsDivider = dividers.Contains(strChar[textLength]);
                finishedWord = (textLength >= text.Length) ||
                               (firstSymbolIsDivider ? !secondSymbolIsDivider : secondSymbolIsDivider);
            }

            // The reset must happen before the next run starts, or the inner loop would be skipped
            // and no characters consumed.
            finishedWord = false;

            // We only want to store non-empty words
            if (wordLength > 0)
            {
                wordsList.Add(new string(wordChar, 0, wordLength));
                wordLength = 0;
                Array.Clear(wordChar, 0, wordChar.Length);
            }
        }

        return wordsList;
    }
}
