/*
 * Turns a provider's IIntellisensePreference into a list entry. Enabled and Priority read and
 * write the preference directly, so edits made through the item change the preference itself.
 * ToString returns Name, which is the text CheckedListBox shows for the row. The three subclasses
 * take their names from string resources for the TM, AutoText and termbase preferences.
 */
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    public class AutoSuggestItem: IAutoSuggestItem
    {
        public AutoSuggestItem(string name, IIntellisensePreference preference)
        {
            Name = name;
            _preference = preference;
        }
        
        public string Name { get; set; }

        public IIntellisensePreference Preference
        {
            get { return _preference; }
            set { _preference = value; }
        }

        /// <summary>
        /// This property and Priority dereference the preference without a check, so the item needs
        /// a non-null preference before either is used.
        /// </summary>
        public bool Enabled
        {
            get { return _preference.Enabled; }
            set { _preference.Enabled = value; }
        }

        public int Priority
        {
            get { return _preference.Priority; }
            set { _preference.Priority = value; }
        }

        public override string ToString()
        {
            return Name;
        }

        private IIntellisensePreference _preference;
    }

    public class AutoSuggestItemTM: AutoSuggestItem
    {
        public AutoSuggestItemTM(IIntellisensePreferenceTM preference)
            : base(StringResources.AutoSuggestItemTM_Name, preference)
        {
        }
    }

    public class AutoSuggestItemAutoText: AutoSuggestItem
    {
        public AutoSuggestItemAutoText(IIntellisensePreferenceAutoText preferences)
            : base(StringResources.AutoSuggestItemAutoText_Name, preferences)
        {
        }
    }

    public class AutoSuggestItemTermbase: AutoSuggestItem
    {
        public AutoSuggestItemTermbase(IIntellisensePreferenceTermbase preference)
            : base(StringResources.AutoSuggestItemTermbase_Name, preference)
        {
        }
    }
}
