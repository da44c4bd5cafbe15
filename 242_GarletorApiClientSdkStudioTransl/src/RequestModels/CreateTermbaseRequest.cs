using System.Collections.Generic;


namespace Garletor.ApiClientSdk.StudioTranslationBFF.RequestModels
{
    /// <summary>
    /// Name is the only member described as required; Location must be "LanguageCloud" or a
    /// "FileBased:" prefix followed by a path.
    /// </summary>
    public class CreateTermbaseRequest
    {
        /// <summary>
        /// Copyright of the termbase
        /// </summary>
        public string Copyright { get; set; }

        /// <summary>
        /// Name of the termbase - required
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description of the glossary
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Should be one of the following: "LanguageCloud" or "FileBased:<PathToFile>"
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Create only a monolingual termbase for these languages. Each string in this array should be a BCP 47 language code.
        /// </summary>
        public ICollection<string> Languages { get; set; }
    }
}
