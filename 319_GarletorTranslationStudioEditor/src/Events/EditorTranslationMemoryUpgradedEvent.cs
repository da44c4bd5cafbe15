using System;

namespace Garletor.TranslationStudio.Editor.Events
{
    /// <summary>
    /// Message raised after a translation memory database is upgraded, identified by its location.
    /// </summary>
    internal class EditorTranslationMemoryUpgradedEvent
    {
        public EditorTranslationMemoryUpgradedEvent(Uri uri)
        {
            Uri = uri;
        }

        /// <summary>
        /// A Uri object containing the location of the database which was upgraded
        /// </summary>
        public Uri Uri { get; }
    }
}
