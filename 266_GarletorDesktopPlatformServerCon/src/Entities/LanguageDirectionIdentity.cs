using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    /// <summary>
    /// Names a language direction of a server translation memory: the memory and its source and target
    /// cultures.
    /// </summary>
    public class LanguageDirectionIdentity
    {
        public Guid TranslationMemoryId { get; set; }

        /// <summary>
        /// The source culture name.
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// The target culture name.
        /// </summary>
        public string Target { get; set; }
    }
}
