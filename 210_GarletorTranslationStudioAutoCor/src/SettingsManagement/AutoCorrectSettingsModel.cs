/*
 * Holds the per-language autocorrect switches, exception sets and replacement entries.
 * AutoCorrectSettingsParser fills it by matching record names exactly against these property
 * names.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.AutoCorrect.SettingsManagement
{
  public class AutoCorrectSettingsModel
  {
    public int LCID { get; set; }

    public string LanguageCode { get; set; }

    public bool CorrectTwoInitialCaps { get; set; }

    public bool CorrectSentenceCaps { get; set; }

    public bool CorrectCapsLock { get; set; }

    public bool AutoFormatReplaceQuotes { get; set; }

    public bool ReplaceTextAsYouType { get; set; }
    public bool ReplaceEmoji { get; set; }

    public HashSet<string> OtherExceptions { get; set; }

    public HashSet<string> FirstLetterExceptions { get; set; }

    public HashSet<string> TwoInitialCapsExceptions { get; set; }

    /// <summary>
    /// Each line contributes one entry: the text before the first tab is the key and the rest is
    /// the value.
    /// </summary>
    public Dictionary<string, string> AutoCorrectEntries { get; set; }

    public Dictionary<string, string> AutoCorrectUserException { get; set; }

    public AutoCorrectSettingsModel()
    {
      ReplaceEmoji = true; //emojis are always replaced
    }
  }
}
