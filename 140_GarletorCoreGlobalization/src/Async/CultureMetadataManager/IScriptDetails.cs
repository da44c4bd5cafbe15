namespace Garletor.Core.Globalization.Async.CultureMetadataManager
{
    /// <summary>
    /// Interface to allow us to return various information about a script
    /// </summary>
    public interface IScriptDetails
    {
        /// <summary>
        /// The full name of the script, for example Hiragana, Devanagari.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// A 4-letter code that identifies the Unicode script, for example Hirg, Deva. These codes are technically defined in ISO 15924 but are identicalw with and refered to as "Unicode Character Property Values" in the Unicode String Datafiles.
        /// </summary>
        string ScriptCode { get; }

        /// <summary>
        /// Text in this script is written from right to left, examples include Arabic, Syriac, Hebrew, Thaana, N'Ko and Yezedi.
        /// </summary>
        bool? Rtl { get; }
    }
}
