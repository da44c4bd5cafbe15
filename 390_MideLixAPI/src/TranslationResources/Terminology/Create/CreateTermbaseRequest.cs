using System.Collections.Generic;
using MideLix.API.TranslationResources.Terminology.Definition;

namespace MideLix.API.TranslationResources.Terminology.Create
{
    /// <summary>
    /// What a new termbase is made with: its name, place, description and languages.
    /// </summary>
    public class CreateTermbaseRequest
    {
        public string Name { get; set; }

        public string Path { get; set; }

        public string Description { get; set; }

        public IEnumerable<DefinitionLanguage> Languages { get; set; }
    }
}
