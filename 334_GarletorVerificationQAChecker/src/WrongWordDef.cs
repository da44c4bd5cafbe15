/*
 * Holds one pair of a wrong word and its correct word, and moves that pair to and from a settings
 * group. It uses two keys built from a prefix the caller passes in, so a list of pairs can be
 * stored item by item. Saving, loading and clearing must all use the same prefix to reach the same
 * two settings.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.Verification.QAChecker
{
    /// <summary>
    /// A word that must not be in a translation, with the word to use instead, as the word list check takes it.
    /// </summary>
    public class WrongWordDef : ISerializableListItem
    {
        /// <summary>
        /// Suffixes added to listItemSetting to form the keys. For example, the prefix "Item0"
        /// gives the keys "Item0WrongWord" and "Item0CorrectWord".
        /// </summary>
        private const string WrongWordSetting = "WrongWord";
        private const string CorrectWordSetting = "CorrectWord";

        /// <summary>
        /// Leaves both words null until the setters or PopulateFromSettingsGroup fill them.
        /// </summary>
        public WrongWordDef()
        {
        }

        public WrongWordDef(string wrongWord, string correctWord)
        {
            WrongWord = wrongWord;
            CorrectWord = correctWord;
        }

        public string WrongWord { get; set; }

        public string CorrectWord { get; set; }

        public WrongWordDef Clone()
        {
            // A new object holding the same two strings, so the copy's properties can be changed
            // without touching this one.
            return new WrongWordDef(WrongWord, CorrectWord);
        }

        public void SaveToSettingsGroup(ISettingsGroup settingsGroup, string listItemSetting)
        {
            // Writes through the Setting objects that the group returns for the two keys.
            settingsGroup.GetSetting<string>(listItemSetting + WrongWordSetting).Value = WrongWord;
            settingsGroup.GetSetting<string>(listItemSetting + CorrectWordSetting).Value = CorrectWord;
        }

        public void PopulateFromSettingsGroup(ISettingsGroup settingsGroup, string listItemSetting)
        {
            WrongWord = settingsGroup.GetSetting<string>(listItemSetting + WrongWordSetting).Value;
            CorrectWord = settingsGroup.GetSetting<string>(listItemSetting + CorrectWordSetting).Value;
        }

        public void ClearListItemSettings(ISettingsGroup settingsGroup, string listItemSetting)
        {
            // Removes both keys of this prefix from the group.
            settingsGroup.RemoveSetting(listItemSetting + WrongWordSetting);
            settingsGroup.RemoveSetting(listItemSetting + CorrectWordSetting);
        }
    }
}
