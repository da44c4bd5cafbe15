/*
 * Settings for creating a termbase: name, path, description and languages; Languages stays null
 * until assigned.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class CreateTermbaseRequest
    {
        public string Name { get; set; }

        public string Path { get; set; }

        public string Description { get; set; }

        public List<DefinitionLanguage> Languages { get; set; }
    }
}
