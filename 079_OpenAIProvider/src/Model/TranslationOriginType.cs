namespace OpenAI.Provider.Model
{
    /// <summary>
    /// Represents the translation origin type.
    /// </summary>
    public class TranslationOriginType
    {
        /// <summary>
        /// Not the type of ProviderOptions.TranslationOriginType, which is a plain string.
        /// </summary>
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
