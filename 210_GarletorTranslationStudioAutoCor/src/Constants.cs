/*
 * Shared character sets for the autocorrect code: sentence-ending marks, trigger punctuation,
 * whitespace characters and quote characters.
 */
namespace Garletor.TranslationStudio.AutoCorrect
{
  public static class Constants
  {
    /// <summary>
    /// These are the sentence-ending marks, and each of them also appears in TriggerChars.
    /// </summary>
    public static readonly char[] FullStopChars =
    {
      '.', '?', '!',
    };

    public static readonly char[] TriggerChars =
    {
      '.', '?', '!', ',', ':', ';', '\'', '"', '(', ')',
    };

    public static class Whitespaces
    {
      public const char CharTabulation = '\u0009'; // Horizontal tabulation
      public const char LineFeed = '\u000A'; // New line
      public const char LineTab = '\u000B'; // Vertical tabulation
      public const char FormFeed = '\u000C'; // Form feed
      public const char CarriageReturn = '\u000D'; // Carriage return
      public const char Space = '\u0020'; // Space
      public const char NextLine = '\u0085';
      public const char NonBreakingSpace = '\u00A0';
      public const char EnSpace = '\u2002';

      /// <summary>
      /// Returns a new array on each call, holding all nine constants above, so a caller can change
      /// its copy without affecting other callers.
      /// </summary>
      public static char[] ToArray()
      {
        return new[]
        {
          CharTabulation,
          LineFeed,
          LineTab,
          FormFeed,
          CarriageReturn,
          Space,
          NextLine,
          NonBreakingSpace,
          EnSpace
        };
      }
    }

    public static class Quotes
    {
      public const char RegularQuote = '\"';
      public const char RegularApostrophe = '\'';
      public const char RightSingleQuotationMark = '’';
      public const char LeftSingleQuotationMark = '‘';
      /// <summary>
      /// This is the single low-9 quotation mark, not the ASCII ','.
      /// </summary>
      public const char Comma = '‚';

      /// <summary>
      /// Contains only the two ASCII quote characters, without the typographic marks above, and
      /// returns a new array on each call.
      /// </summary>
      public static char[] RegularQuotes()
      {
        return new[] { RegularQuote, RegularApostrophe };
      }
    }
  }
}
