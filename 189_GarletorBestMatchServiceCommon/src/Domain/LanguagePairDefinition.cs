/*
 * Groups resource definitions under one language pair; the constructor starts the list empty so
 * callers can add without a null check.
 */
using System.Collections.Generic;

namespace Garletor.BestMatchService.Common.Domain
{
    public class LanguagePairDefinition
    {
        public LanguagePair LanguagePair { get; set; }
        public List<ResourceDefinition> ResourceDefinitions { get; set; }

        public LanguagePairDefinition()
        {
            ResourceDefinitions = new List<ResourceDefinition>();
        }
    }
}
