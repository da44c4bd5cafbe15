/*
 * Event data carrying one language resource entry, plus two subclasses that add no state of their
 * own; they exist only as distinct types, so an event can declare which kind it raises while
 * handlers read the entry through the same base property.
 */
using System;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
    public class LanguageResourceEntryEventArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor and never reassigned.
        /// </summary>
        private readonly LanguageResourceEntry _languageResourceEntry;

        public LanguageResourceEntryEventArgs(LanguageResourceEntry languageResourceEntry)
        {
            _languageResourceEntry = languageResourceEntry;
        }

        public LanguageResourceEntry LanguageResourceEntry
        {
            get { return _languageResourceEntry; }
        }
    }

    /// <summary>
    /// Forwards the entry unchanged to the base constructor; only the type differs from the base
    /// class.
    /// </summary>
    public class SelectedLanguageResourceEntryEventArgs : LanguageResourceEntryEventArgs
    {
        public SelectedLanguageResourceEntryEventArgs(LanguageResourceEntry languageResourceEntry)
            : base(languageResourceEntry)
        {
        }
    }

    /// <summary>
    /// Same as the selected-entry subclass: it holds nothing extra, and the type alone
    /// distinguishes it.
    /// </summary>
    public class LanguageResourceEntryDoubleClickEventArgs : LanguageResourceEntryEventArgs
    {
        public LanguageResourceEntryDoubleClickEventArgs(LanguageResourceEntry languageResourceEntry)
            : base(languageResourceEntry)
        {
        }
    }
}
