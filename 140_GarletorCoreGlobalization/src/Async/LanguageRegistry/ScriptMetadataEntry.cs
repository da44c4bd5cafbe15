using Garletor.Core.Globalization.Async.CultureMetadataManager;

namespace Garletor.Core.Globalization.Async.LanguageRegistry
{
    /// <summary>
    /// A single row of the script table; the setters are public so the loader can fill the entry
    /// with an object initializer.
    /// </summary>
    internal class ScriptMetadataEntry : IScriptDetails
    {
        /// <summary>
        /// The full name of the script, for example Hiragana, Devanagari.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// A 4-letter code that identifies the Unicode script, for example Hirg, Deva. These codes are technically defined in ISO 15924 but are identicalw with and refered to as "Unicode Character Property Values" in the Unicode String Datafiles.
        /// </summary>
        public string ScriptCode { get; set; }

        /// <summary>
        /// Text in this script is written from right to left, examples include Arabic, Syriac, Hebrew, Thaana, N'Ko and Yezedi.
        /// </summary>
        public bool? Rtl { get; set; }

        /// <summary>
        /// Tri-state, like Rtl: null stands for "n/a" in the Has Case? column.
        /// </summary>
        public bool? HasCase { get; set; }
    }
}
