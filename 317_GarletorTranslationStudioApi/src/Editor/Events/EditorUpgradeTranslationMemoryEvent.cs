using System;

namespace Garletor.TranslationStudio.Api.Editor.Events
{
    /// <summary>
    /// An event object containing information about the fact that a legacy tm was used.
    /// </summary>
    public class EditorUpgradeTranslationMemoryEvent
    {
        /// <summary>
        /// Carries the location of the legacy memory that was used; the value is stored without
        /// validation.
        /// </summary>
        public EditorUpgradeTranslationMemoryEvent(Uri uri)
        {
            Uri = uri;
        }

        /// <summary>
        /// The tm uri.
        /// </summary>
        public Uri Uri { get; }
    }
}
