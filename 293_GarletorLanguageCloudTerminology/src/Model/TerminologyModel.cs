/*
 * Types for a termbase choice and a term entry. The entry extends Entry with search and match
 * details: the searched text, score, ids and markup positions.
 */
using System.Collections.Generic;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.LanguageCloud.TerminologyProvider.Model
{
    public class TermbaseEntry
    {
        /// <summary>
        /// Defaults to an empty string, so Id is non-null until it is assigned.
        /// </summary>
        public string Id { get; set; } = string.Empty;

        public string Name { get; set; }

        public string TenantId { get; set; }

        public bool IsDefault { get; set; }
    }

    public class TermEntry : Entry
    {
        public string SearchText { get; set; }
        public int Score { get; set; }
        public string ConceptID { get; set; }
        public string TermbaseId { get; set; }
        public string TermId { get; set; }
        public List<MarkupPosition> Positions { get; set; }
    }
}
