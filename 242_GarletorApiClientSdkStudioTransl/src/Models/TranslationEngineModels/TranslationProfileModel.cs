using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationEngineModels
{
    /// <summary>
    /// Translation provider.
    /// </summary>
    public class TranslationProfileModel
    {
        /// <summary>
        /// The unique identifier of the translation provider.
        ///</summary>
        public string Id { get; set; }

        /// <summary>
        /// The name of the translation provider.
        ///</summary>
        public string Name { get; set; }

        /// <summary>
        /// The description of the translation provider.
        ///</summary>
        public string Description { get; set; }

        /// <summary>
        /// Immutable field indicating the domain of the language provider.
        ///</summary>
        public string Domain { get; set; }

        /// <summary>
        /// The translation engine definition used to create the language provider.
        ///</summary>
        public TranslationEngineDefinition Definition { get; set; }

        /// <summary>
        /// Since many of the resources that require the owner's ID have a variety of owners make 
        /// this nested resource to be kind of polymorfyc.
        ///</summary>
        public CopyModel Owner { get; set; }

        /// <summary>
        /// Defines what are we allowed to do with the translation profile.
        ///</summary>
        public ICollection<string> Permissions { get; set; }

        /// <summary>
        /// The resource location of the given resource.
        ///</summary>
        public string Location { get; set; }
    }
}
