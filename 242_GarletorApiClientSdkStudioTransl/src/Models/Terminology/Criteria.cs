/*
 * Recursive query criterion: an optional KeyType, a data type string, and a collection of nested
 * Criteria.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology.Enums;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology
{
    public class Criteria
    {
        public KeyType? KeyType { get; set; }

        public ICollection<Criteria> CriteriaRequestChain { get; set; }

        public string CriteriaKeyDataType { get; set; }
    }
}
